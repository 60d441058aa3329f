namespace Gardalor.Monitoring
{
    /// <summary>The state of a channel's camera as the server sees it.</summary>
    public enum CameraStatus
    {
        Disconnected,
        Connected,
        Streaming,
        ConnectedWithError,
        MobileStarted
    }
}
