namespace Gardalor.GUI
{
    /// <summary>The state a viewer is put in: the configuration of its cell.</summary>
    public class VideoViewerState
    {
        public GridCellConfig Config { get; set; } = new GridCellConfig();
    }
}
