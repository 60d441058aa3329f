/*
 * Builds a CameraAnalyser for a configured channel by looking up the real-time camera channel with
 * the channel's Id and adding the three collaborators injected at construction. The factory keeps
 * no per-camera state, so every analyser it creates shares the same connector, event listener and
 * core event distributor instances.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.Infrastructure.DependencyManager;
using Gardalor.Log;
using Gardalor.Logging;
using Gardalor.RealTimeFrameProviding;
using Gardalor.VideoAnalyticsServer;

// ReSharper disable once CheckNamespace
public class CameraAnalyserFactory : IService, ICameraAnalyserProvider
{
    private readonly IRtChannelsProvider _rtChannelsProvider;
    private readonly IVideoAnalyticsEventListener _videoAnalyticsEventListener;
    private readonly CoreEventsDistributor _coreEventsDistributor;
    private readonly IVideoAnalyticsConnector _videoAnalyticsConnector;

    public CameraAnalyserFactory(
        IRtChannelsProvider rtChannelsProvider,
        IVideoAnalyticsEventListener videoAnalyticsServerEventsDistributor,
        CoreEventsDistributor coreEventsDistributor,
        IVideoAnalyticsConnector videoAnalyticsServerConnectionFactory)
    {
        _rtChannelsProvider = rtChannelsProvider;
        _videoAnalyticsEventListener = videoAnalyticsServerEventsDistributor;
        _coreEventsDistributor = coreEventsDistributor;
        _videoAnalyticsConnector = videoAnalyticsServerConnectionFactory;
    }

    public ICameraAnalyser CreateCameraAnalyser(SecChannel secChannel)
    {
        // Each call constructs a new analyser, so calling twice for the same channel gives two
        // separate analysers over the same looked-up channel.
        return new CameraAnalyser(
            _rtChannelsProvider.GetRealTimeCameraChannel(secChannel.Id),
            _videoAnalyticsConnector,
            _videoAnalyticsEventListener,
            _coreEventsDistributor);
    }
}
