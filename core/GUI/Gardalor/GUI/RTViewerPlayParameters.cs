namespace Gardalor.GUI
{
    /// <summary>What a live viewer draws over the video.</summary>
    public class RTViewerPlayParameters
    {
        public bool IsDrawMotionRects { get; set; }

        public bool IsDrawSoundLevel { get; set; }
    }
}
