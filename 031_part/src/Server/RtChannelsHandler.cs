using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Services;

/// <summary>
/// The server's channels. At start it runs each enabled channel of the common config that is bound to
/// this server (the config's server with the address and port of the start settings): the channel's
/// analysis with its video analysts (ChannelAnalyserFactory) and each event processor the channel
/// attaches, created from the loaded plug-ins, handed its settings and started. Both raise their events
/// into EventReceiver, which hands them on to the server's event listeners (CoreEventsDistributor); the
/// analysts read the server's event archive. Each running channel is given out as a real-time camera
/// channel, whose commands (events a client generates) go to the server's event listeners and whose
/// plug-in commands go to the channel's analysts (or its video-analytics server); no camera
/// stream runs here: its live frames are those the web socket API's senders push, which
/// LiveFrameAnalysis decodes for the channel's stream statistics and its analysts.
/// The archive writer is one of the listeners: it keeps the events their type saves.
/// A channel whose bindings name a video-analytics server is analysed there instead: its camera
/// analyser (ICameraAnalyserProvider) links it to that server, whose events it hands on to the same
/// listeners. Stop stops them.
/// While the server has no licence in force, it runs no channel.
/// </summary>
public class RtChannelsHandler : IRtChannelsController, IService, IStartable
{
    private readonly ICommonConfigReader _commonConfigReader;
    private readonly IPluginsConfigReader _pluginsConfigReader;
    private readonly ServerStartSettings _settings;
    private readonly ServerPlugins _plugins;
    private readonly ChannelAnalyserFactory _analyserFactory;
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("Channels");
    private readonly Dictionary<Guid, ChannelAnalyser> _analysers = new Dictionary<Guid, ChannelAnalyser>();
    private readonly List<EventProcessor> _eventProcessors = new List<EventProcessor>();
    private readonly Dictionary<Guid, RealTimeCameraChannel> _rtChannels = new Dictionary<Guid, RealTimeCameraChannel>();
    private readonly CoreEventsDistributor _coreEventsDistributor;
    private readonly IServiceLocator _services;
    private readonly List<ICameraAnalyser> _remoteAnalysers = new List<ICameraAnalyser>();
    private readonly List<LiveFrameAnalysis> _liveFrames = new List<LiveFrameAnalysis>();

    public RtChannelsHandler(ICommonConfigReader commonConfigReader, IChannelsConfigReader channelsConfigReader,
        ReservingService reservingService, IPluginsConfigReader pluginsConfigReader, ServerStartSettings settings, ServerPlugins plugins,
        CoreEventsDistributor coreEventsDistributor, ArchiveWriter archiveWriter, IArchiveEventsReader archiveEventsReader, IServiceLocator services)
    {
        _coreEventsDistributor = coreEventsDistributor;
        _services = services;
        _commonConfigReader = commonConfigReader;
        _pluginsConfigReader = pluginsConfigReader;
        _settings = settings;
        _plugins = plugins;
        coreEventsDistributor.CoreEventDistributed += archiveWriter.WriteEvent;
        EventReceiver.EventReceived += (channelId, rawEvent, needToSave) => coreEventsDistributor.DistributeCoreEvent(
            CoreEvent.CreateChannelEvent(channelId, rawEvent, InitiatorFactory.GetInitiator(SystemInitiatorTypes.Server), EventCategories.Simple));
        var analystToolSet = new AnalystToolSet(commonConfigReader, archiveEventsReader, new ImageResizer(), new ImageCreator());
        _analyserFactory = new ChannelAnalyserFactory(channelsConfigReader, reservingService, null, archiveWriter, null, null, analystToolSet);
    }

    public ServerEventReceiver EventReceiver { get; } = new ServerEventReceiver(Guid.NewGuid());

    /// <summary>The running channels' analyses, by channel id.</summary>
    public IReadOnlyDictionary<Guid, ChannelAnalyser> Analysers
    {
        get { return _analysers; }
    }

    public IReadOnlyList<EventProcessor> EventProcessors
    {
        get { return _eventProcessors; }
    }

    public void Start()
    {
        Gardalor.ClientServer.GlobalSettings.RtChannelsProvider = this;
        _plugins.Start();
        if (!LicenseCheckHelper.IsLicenseInForce(_services.GetService<ILicenseParametersReader>()))
        {
            _logger.LogInfo("The server has no licence in force: no channel runs");
            return;
        }
        CommonConfig config;
        try
        {
            config = _commonConfigReader.GetCommonConfig();
        }
        catch (CommonConfigNotFoundException)
        {
            _logger.LogInfo("The server has no common config yet: no channel runs");
            return;
        }
        SecServer server = config.GetServer(_settings.Address, _settings.Port);
        if (server == null)
        {
            _logger.LogInfo("The common config has no server " + _settings.Address + ":" + _settings.Port + ": no channel runs");
            return;
        }
        foreach (SecChannel channel in config.ChannelsConfig.SecChannels.Where(channel => !channel.IsDisabled).ToList())
        {
            ChannelBindings bindings;
            if (config.ChannelsBindings.TryGetValue(channel.Id, out bindings) && bindings.ServerId == server.Id)
            {
                StartChannel(channel, bindings);
            }
        }
    }

    public void Stop()
    {
        RemoveAllRtChannels();
    }

    public RealTimeCameraChannel GetRealTimeCameraChannel(Guid channelId)
    {
        RealTimeCameraChannel channel;
        return _rtChannels.TryGetValue(channelId, out channel) ? channel : null;
    }

    public IEnumerable<RealTimeCameraChannel> GetAllRealTimeCameraChannels()
    {
        return _rtChannels.Values.ToList();
    }

    public void RemoveAllRtChannels()
    {
        foreach (EventProcessor eventProcessor in _eventProcessors)
        {
            try
            {
                eventProcessor.Stop();
            }
            catch (Exception ex)
            {
                _logger.LogException(ex, "Event processor " + eventProcessor.GetType().Name + " failed to stop");
            }
        }
        _eventProcessors.Clear();
        foreach (LiveFrameAnalysis liveFrames in _liveFrames)
        {
            liveFrames.Dispose();
        }
        _liveFrames.Clear();
        foreach (ChannelAnalyser analyser in _analysers.Values)
        {
            analyser.Dispose();
        }
        _analysers.Clear();
        foreach (ICameraAnalyser analyser in _remoteAnalysers)
        {
            analyser.StopListeningAsync().Wait(TimeSpan.FromSeconds(10));
        }
        _remoteAnalysers.Clear();
        _rtChannels.Clear();
    }

    private void StartChannel(SecChannel channel, ChannelBindings bindings)
    {
        var commandProcessor = new ServerChannelCommandProcessor(_coreEventsDistributor);
        _rtChannels[channel.Id] = new RealTimeCameraChannel(channel.Id, commandProcessor) { ChDef = channel };
        if (bindings.IsUseRemoteVideoAnalyticsServer())
        {
            try
            {
                ICameraAnalyser analyser = _services.GetService<ICameraAnalyserProvider>().CreateCameraAnalyser(channel);
                _remoteAnalysers.Add(analyser);
                commandProcessor.ProcessPluginCommand = command => analyser.ProcessAnalystCommandAsync(command).GetAwaiter().GetResult();
                analyser.StartListeningAsync();
            }
            catch (Exception ex)
            {
                _logger.LogException(ex, "Channel " + channel.Id + " is not linked to its video-analytics server");
            }
        }
        else
        {
            ChannelAnalyser channelAnalyser = _analyserFactory.CreateChannelAnalyser(channel, EventReceiver, ChannelInServerType.Normal, true);
            _analysers[channel.Id] = channelAnalyser;
            commandProcessor.ProcessPluginCommand = channelAnalyser.ProcessCommand;
        }
        ChannelAnalyser localAnalyser;
        _analysers.TryGetValue(channel.Id, out localAnalyser);
        _liveFrames.Add(new LiveFrameAnalysis(_rtChannels[channel.Id], localAnalyser));
        foreach (Guid processorId in channel.AttachedEventProcessors)
        {
            Type processorType = PluginManager.GetInstance().FindPluginType(processorId);
            if (processorType == null || !typeof(EventProcessor).IsAssignableFrom(processorType))
            {
                _logger.LogError("Event processor " + processorId + " of channel " + channel.Id + " is not loaded");
                continue;
            }
            try
            {
                var eventProcessor = (EventProcessor)Activator.CreateInstance(processorType);
                Guid channelId = channel.Id;
                eventProcessor.EventSink = (rawEvent, immediately) => EventReceiver.ReceiveEvent(channelId, rawEvent, true);
                eventProcessor.Start(_pluginsConfigReader.GetFullPluginSettingsForChannel(processorId, channelId));
                _eventProcessors.Add(eventProcessor);
                _logger.LogInfo("Event processor " + processorType.Name + " runs on channel " + channelId);
            }
            catch (Exception ex)
            {
                _logger.LogException(ex, "Event processor " + processorType.Name + " failed to start on channel " + channel.Id);
            }
        }
    }
}
