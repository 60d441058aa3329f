using System;
using Gardalor.Archiving;

namespace Gardalor.ClientServer
{
    /// <summary>Asks an archive for the rough fragments of a channel; the answer is a VideoFragment[].</summary>
    [Serializable, GardalorSerializable]
    public class GetFragmentsRudeRequest : Request
    {
        public GetFragmentsRudeRequest(ServerUrls serverUrls, Guid channelId, ArchiveTypes archiveType, MediaTypes mediaType,
            Guid archiveId, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
            ChannelId = channelId;
            ArchiveType = archiveType;
            MediaType = mediaType;
            ArchiveId = archiveId;
        }

        public Guid ChannelId { get; set; }

        public ArchiveTypes ArchiveType { get; set; }

        public MediaTypes MediaType { get; set; }

        public Guid ArchiveId { get; set; }
    }
}
