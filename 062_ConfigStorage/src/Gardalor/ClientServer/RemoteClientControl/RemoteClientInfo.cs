using System;

namespace Gardalor.ClientServer.RemoteClientControl
{
    /// <summary>A desktop client connected to a server: the monitor it shows and who signed in where.</summary>
    [Serializable, GardalorSerializable]
    public class RemoteClientInfo
    {
        public Guid MonitorId { get; set; }

        public string IpAddress { get; set; }

        public string HostName { get; set; }

        public string UserName { get; set; }
    }
}
