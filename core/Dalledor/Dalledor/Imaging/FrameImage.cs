namespace Dalledor.Imaging
{
    /// <summary>A picture control for video frames, with the frame rate shown when FPSVisible.</summary>
    public class FrameImage : Image
    {
        /// <summary>Draws frames as they come, without waiting for the previous one to be shown.</summary>
        public bool FastDraw { get; set; }

        public bool FPSVisible { get; set; } = true;
    }
}
