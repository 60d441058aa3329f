using Gardalor.Archiving;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// A frame source's answer to a request: the frame with the frames it depends on, or no frame; then
    /// IsKeyFrame set tells that the source has no more frames, unset that it failed.
    /// </summary>
    public class FrameReadyEventArgs
    {
        public FrameReadyEventArgs(FrameRef frame, bool? isKeyFrame)
        {
            this.frame = frame;
            IsKeyFrame = isKeyFrame;
        }

        public FrameRef frame;

        public bool? IsKeyFrame;
    }
}
