using System;
using Gardalor.Archiving;
using Gardalor.ClientServer;

namespace Gardalor.ArchiveEpisodes
{
    /// <summary>Asks for the frames of an archive episode; the server streams RawFrameWrapper objects, then an EndOfArchiveFrame.</summary>
    [Serializable, GardalorSerializable]
    public class EpisodeFramesRequest : Request
    {
        public EpisodeFramesRequest(ServerUrls serverUrls, ArchiveFramesReceiverParams receiverParams, int maxBufferedVideoFrames,
            long episodeId, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
            ReceiverParams = receiverParams;
            MaxBufferedVideoFrames = maxBufferedVideoFrames;
            EpisodeId = episodeId;
        }

        public ArchiveFramesReceiverParams ReceiverParams { get; set; }

        public int MaxBufferedVideoFrames { get; set; }

        public long EpisodeId { get; set; }
    }
}
