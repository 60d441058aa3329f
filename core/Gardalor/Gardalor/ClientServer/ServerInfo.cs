using System;
using Gardalor.Config;

namespace Gardalor.ClientServer
{
    /// <summary>What every server tells about itself: its id, state, licence and start time.</summary>
    [Serializable, GardalorSerializable]
    public class ServerInfo
    {
        public Guid ServerId { get; set; }

        /// <summary>The version of the server program ("6.2.1.0").</summary>
        public string ServerVersion { get; set; }

        public ServerStates ServerState { get; set; }

        public LicParams LicenseParameters { get; set; }

        /// <summary>When the server process started; a new value means the server was restarted.</summary>
        public DateTime ServerInitTime { get; set; }

        /// <summary>The version of the configuration protocol the server speaks.</summary>
        public int ConfigurationProtocolVersion { get; set; }
    }
}
