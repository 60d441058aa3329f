using System;
using System.Collections.Generic;

namespace Gardalor.ClientServer.RemoteClientControl
{
    /// <summary>The desktop clients connected to the system's servers, by server.</summary>
    [Serializable, GardalorSerializable]
    public class SystemRemoteClientsInfo
    {
        public SystemRemoteClientsInfo(List<ServerRemoteClientsInfo> servers)
        {
            Servers = servers;
        }

        public List<ServerRemoteClientsInfo> Servers { get; }
    }
}
