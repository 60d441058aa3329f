namespace Gardalor.GUI
{
    /// <summary>
    /// Where a video viewer takes its channel's video from: each kind of viewer has its own settings.
    /// </summary>
    public abstract class VideoViewerSettings
    {
    }
}
