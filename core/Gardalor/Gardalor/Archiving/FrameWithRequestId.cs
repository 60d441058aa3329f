using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Archiving
{
    /// <summary>
    /// Frames of one request (session) as handed to the player: the frames, the link to the last one,
    /// and at the end of a download whether the archive's end was reached. Disposing releases the frames.
    /// </summary>
    public class FrameWithRequestId : IDisposable
    {
        public Guid RequestId;

        public FrameTypes FrameType;

        public FrameRef frame;

        public FrameLink Link;

        public bool? IsEndOfArchive;

        public FrameDrawingTag FrameDrawingTag;

        public FrameWithRequestId(Guid requestId, FrameTypes frameType, FrameRef frame, FrameLink link, bool? isEndOfArchive)
        {
            RequestId = requestId;
            FrameType = frameType;
            this.frame = frame;
            Link = link;
            IsEndOfArchive = isEndOfArchive;
        }

        /// <summary>A copy that holds the same frames on its own account.</summary>
        public FrameWithRequestId CloneFrame()
        {
            var clone = new FrameWithRequestId(RequestId, FrameType,
                frame == null ? null : new FrameRef(frame.FrameWithDepends, frame.ChannelId), Link, IsEndOfArchive);
            if (FrameDrawingTag != null)
            {
                clone.FrameDrawingTag = new FrameDrawingTag { srcid = FrameDrawingTag.srcid };
            }
            return clone;
        }

        public void Dispose()
        {
            frame?.Release();
            frame = null;
        }
    }
}
