using System;

namespace Gardalor.ClientServer.Watchdog
{
    /// <summary>
    /// What a watchdog board reports about itself.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class WatchdogInfo
    {
    }
}
