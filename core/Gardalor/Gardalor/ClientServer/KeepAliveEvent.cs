using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Sent while a long request is still being worked on, so the client keeps waiting.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class KeepAliveEvent
    {
    }
}
