using System;
using Gardalor.Archiving;

namespace Gardalor.ClientServer
{
    /// <summary>Asks a server what its archive of the given type keeps (ArchiveServerInfo).</summary>
    [Serializable, GardalorSerializable]
    public class ArchiveServerInfoRequest : Request
    {
        public ArchiveServerInfoRequest(ServerUrls serverUrls, AuthInfo authInfo, ArchiveTypes archiveChannelType)
            : base(serverUrls, authInfo)
        {
            ArchiveChannelType = archiveChannelType;
        }

        public ArchiveTypes ArchiveChannelType { get; set; }
    }
}
