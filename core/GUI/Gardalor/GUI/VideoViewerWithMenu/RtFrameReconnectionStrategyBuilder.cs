namespace Gardalor.GUI.VideoViewerWithMenu
{
    /// <summary>How a live video player reconnects after its stream broke off; handed to the video players with their other dependencies.</summary>
    public class RtFrameReconnectionStrategyBuilder
    {
    }
}
