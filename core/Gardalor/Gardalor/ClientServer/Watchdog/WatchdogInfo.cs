using System;

namespace Gardalor.ClientServer.Watchdog
{
    /// <summary>
    /// What a watchdog board reports about itself.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class WatchdogInfo
    {
        public string FirmwareVersion { get; set; }

        /// <summary>The serial port the board answered on (an autosearch finds it).</summary>
        public string PortName { get; set; }
    }
}
