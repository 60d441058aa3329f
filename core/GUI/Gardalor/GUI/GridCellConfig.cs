namespace Gardalor.GUI
{
    /// <summary>A viewer cell: what it draws over the video, and its channel's settings.</summary>
    public class GridCellConfig
    {
        public RTViewerPlayParameters PlayParameters { get; set; } = new RTViewerPlayParameters();

        public GUIChannelConfig ChannelConfig { get; set; } = new GUIChannelConfig();
    }
}
