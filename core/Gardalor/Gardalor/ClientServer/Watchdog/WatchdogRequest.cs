using System;

namespace Gardalor.ClientServer.Watchdog
{
    /// <summary>
    /// Talks to the watchdog board on a server's serial port: Info answers its WatchdogInfo, Reset
    /// restarts its count, Autosearch finds the port it is on (no port given).
    /// </summary>
    [Serializable, GardalorSerializable]
    public class WatchdogRequest : SingleObjectRequest
    {
        [Newtonsoft.Json.JsonConstructor]
        public WatchdogRequest(ServerUrls serverUrls, AuthInfo authInfo, string portName, WatchdogRequestAction action)
            : base(serverUrls, Guid.Empty, authInfo)
        {
            PortName = portName;
            Action = action;
        }

        public WatchdogRequest(ServerUrls serverUrls, AuthInfo authInfo, WatchdogRequestAction action)
            : this(serverUrls, authInfo, null, action)
        {
        }

        public string PortName { get; set; }

        public WatchdogRequestAction Action { get; set; }
    }
}
