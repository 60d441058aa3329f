namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>Runs and removes the program's camera channels.</summary>
    public interface IRtChannelsController : IRtChannelsProvider
    {
        void RemoveAllRtChannels();
    }
}
