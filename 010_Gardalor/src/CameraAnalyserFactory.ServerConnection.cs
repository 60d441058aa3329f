/*
 * Creates camera analysers for channels. For each channel it looks up the real-time camera channel
 * by the channel's id and passes it to a new ServerConnectionAnalyser, together with the
 * connection factory and both event distributors stored at construction.
 */
using System.Collections.Concurrent;

using Gardalor.RealTimeFrameProviding;
using Gardalor.Config;
using System.Windows.Threading;

public  class CameraAnalyserFactory : 
    Gardalor.IService
    , ICameraAnalyserProvider
{
    #region Fields

    private readonly Gardalor.RealTimeFrameProviding.IRtChannelsProvider _rtChannelsProvider;

    private readonly IVideoAnalyticsEventListener _videoAnalyticsServerEventsDistributor;
    private readonly CoreEventsDistributor _coreEventsDistributor;
    private readonly IVideoAnalyticsServerConnectionFactory _videoAnalyticsServerConnectionFactory;

    #endregion

    #region Constructor
    /// <summary>
    /// The arguments are stored as given, with no null checks.
    /// </summary>
    public CameraAnalyserFactory(
        Gardalor.RealTimeFrameProviding.IRtChannelsProvider rtChannelsProvider,
        IVideoAnalyticsEventListener videoAnalyticsServerEventsDistributor,
        CoreEventsDistributor coreEventsDistributor,
        IVideoAnalyticsServerConnectionFactory videoAnalyticsServerConnectionFactory)
    {
        _rtChannelsProvider = rtChannelsProvider;

        _videoAnalyticsServerEventsDistributor = videoAnalyticsServerEventsDistributor;
        _coreEventsDistributor = coreEventsDistributor;
        _videoAnalyticsServerConnectionFactory = videoAnalyticsServerConnectionFactory;
    }
    #endregion

    #region Methods
    /// <summary>
    /// Each call builds a new analyser. Every analyser made by this instance gets the same
    /// collaborator references.
    /// </summary>
    public ICameraAnalyser CreateCameraAnalyser(SecChannel secChannel)
    {
        // The channel lookup runs at the moment of creation, not later inside the analyser.
        return new ServerConnectionAnalyser(
            _rtChannelsProvider.GetRealTimeCameraChannel(secChannel.Id), _videoAnalyticsServerConnectionFactory, 
            _videoAnalyticsServerEventsDistributor, _coreEventsDistributor);
    }
    #endregion
}
