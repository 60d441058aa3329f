using System;
using Gardalor.Archiving;
using Gardalor.ClientServer;

namespace Gardalor.NewArchive
{
    /// <summary>
    /// An archive that holds a channel: the server it is on, which archive of that server, and the
    /// credentials to read it. Equal when server and archive type are.
    /// </summary>
    public class ArchiveInfo
    {
        public ArchiveInfo(ServerUrls serverUrls, ArchiveTypes archiveType, AuthInfo authInfo)
        {
            ServerUrls = serverUrls;
            ArchiveType = archiveType;
            AuthInfo = authInfo;
        }

        public ServerUrls ServerUrls { get; }

        public ArchiveTypes ArchiveType { get; }

        public AuthInfo AuthInfo { get; }

        public override bool Equals(object obj)
        {
            var other = obj as ArchiveInfo;
            return other != null && Equals(ServerUrls, other.ServerUrls) && ArchiveType == other.ArchiveType;
        }

        public override int GetHashCode()
        {
            return (ServerUrls?.GetHashCode() ?? 0) ^ (int)ArchiveType;
        }
    }
}
