using Gardalor;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Gardalor.VideoAnalyticsServer;

/// <summary>
/// Hands the events a video-analytics server raises on this server's cameras to the server's event
/// listeners, as the analytics server raised them.
/// </summary>
public class VideoAnalyticsServerEventsDistributor : IVideoAnalyticsEventListener
{
    private readonly CoreEventsDistributor _coreEventsDistributor;

    public VideoAnalyticsServerEventsDistributor(CoreEventsDistributor coreEventsDistributor)
    {
        _coreEventsDistributor = coreEventsDistributor;
    }

    public void OnServerEvent(VideoAnalyticsServerEvent serverEvent)
    {
        _coreEventsDistributor.DistributeCoreEvent(serverEvent.CoreEvent);
    }
}
