using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Gardalor.ConfigProviding.Requests.Server.ArchiveInfo
{
    /// <summary>A server pushes its archive information to the config storage.</summary>
    [Serializable, GardalorSerializable]
    public class PushArchiveInfoCommand : ServerRequest
    {
        public PushArchiveInfoCommand(ServerUrls serverUrls, AuthInfo authInfo, Guid serverId, Gardalor.Archiving.ArchiveServerInfo archiveServerInfo)
            : base(serverUrls, authInfo)
        {
            ServerId = serverId;
            ArchiveServerInfo = archiveServerInfo;
        }

        public Guid ServerId { get; }

        public Gardalor.Archiving.ArchiveServerInfo ArchiveServerInfo { get; }
    }
}
