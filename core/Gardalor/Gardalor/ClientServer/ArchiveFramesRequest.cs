using System;
using Gardalor.Archiving;

namespace Gardalor.ClientServer
{
    /// <summary>Asks a server for the frames of a channel's archive from a time; the server streams RawFrameWrapper objects, then an EndOfArchiveFrame.</summary>
    [Serializable, GardalorSerializable]
    public class ArchiveFramesRequest : Request
    {
        public ArchiveFramesRequest(ServerUrls serverUrls, ArchiveFramesReceiverParams receiverParams, int maxBufferedVideoFrames, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
            ReceiverParams = receiverParams;
            MaxBufferedVideoFrames = maxBufferedVideoFrames;
        }

        public ArchiveFramesReceiverParams ReceiverParams { get; set; }

        public int MaxBufferedVideoFrames { get; set; }
    }
}
