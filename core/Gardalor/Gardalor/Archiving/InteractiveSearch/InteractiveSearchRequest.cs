using System;
using Gardalor.ClientServer;

namespace Gardalor.Archiving.InteractiveSearch
{
    /// <summary>Asks for the objects a search finds in an archive; the server streams FramePartMessage objects, the last one finished.</summary>
    [Serializable, GardalorSerializable]
    public class InteractiveSearchRequest : Request
    {
        public InteractiveSearchRequest(ServerUrls serverUrls, AuthInfo authInfo, InteractiveSearchParams searchParams, ArchiveTypes archiveType)
            : base(serverUrls, authInfo)
        {
            SearchParams = searchParams;
            ArchiveType = archiveType;
        }

        public InteractiveSearchParams SearchParams { get; set; }

        public ArchiveTypes ArchiveType { get; set; }
    }
}
