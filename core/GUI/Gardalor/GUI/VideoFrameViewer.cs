namespace Gardalor.GUI
{
    /// <summary>The part of a viewer that shows the decoded frames, with its counts.</summary>
    public class VideoFrameViewer
    {
        public ViewerStatisticHolder ViewerStatisticHolder { get; } = new ViewerStatisticHolder();
    }
}
