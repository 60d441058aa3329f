/// <summary>
/// Connects one channel to a shared event receiver and turns its records into generated events.
/// Start checks the settings, builds a RawEventRelay around GenerateEvent, and marks the processor
/// started. It then awaits a receiver from the holder's singleton Instance and subscribes
/// OnRawEvent. Stop cancels a pending request, releases this consumer and unsubscribes. Records
/// then flow from the receiver through OnRawEvent and the relay's filter into GenerateEvent.
/// </summary>
[System.Runtime.InteropServices.Guid("3C2C4E88-48C3-4B5C-A9F5-2FF8954AD928")]
[Gardalor.PluginHasSettingsAttribute]
[Gardalor.PluginGUILocalizedNameAttribute("Plugins.Integration.Lanviza.PluginName")]
internal class LanvizaEventProcessor : Gardalor.RealTimeFrameProviding.EventProcessor
{
    /// <summary>
    /// Stays null until GetResourceAsync completes, so Stop has to check it before unsubscribing.
    /// </summary>
    private EventReceiver _eventSource;
    /// <summary>
    /// Makes Stop run its cleanup at most once per Start that got past validation; a second Stop
    /// returns early.
    /// </summary>
    private bool _isStarted;
    /// <summary>
    /// Lets Stop abort a GetResourceAsync still in progress, which ends Start through the
    /// OperationCanceledException handler.
    /// </summary>
    private System.Threading.CancellationTokenSource _cancellationTokenSource;
    private RawEventRelay _rawEventRelay;

    /// <summary>
    /// Because this is async void, the host cannot await it, and it returns at the first await;
    /// every exception is caught and logged here.
    /// </summary>
    public override async void Start(Gardalor.PluginSettings settings)
    {
        var hasSettings = settings.generalSettings != null && settings.channelSpecificSettings != null;
        // When either settings part is missing, _isStarted stays false, so a later Stop does
        // nothing.
        if (!hasSettings)
        {
            Log.GetLogger().LogError("An error occured while initialize Lanviza plugin. Empty configuration..");
            return;
        }
        try
        {
            _cancellationTokenSource = new System.Threading.CancellationTokenSource();
            var generalSettings = ObjectConverter.CastOrDeserialize<Lanviza.Settings.GeneralSettings.LanvizaGeneralSettings>(settings.generalSettings);
            var channelSettings = ObjectConverter.CastOrDeserialize<Lanviza.Settings.ChannelSpecificSettings.LanvizaChannelSpecificSettings>(settings.channelSpecificSettings);
            var eventReceivingSettings = channelSettings.EventReceivingSettings;
            // The relay is built before subscribing, so OnRawEvent never reaches a null relay.
            _rawEventRelay = new RawEventRelay(GenerateEvent, eventReceivingSettings);
            // This is set before the await, so a Stop during initialization still cancels the pending
            // request and removes the consumer, and not before: a failure before it asked for none.
            _isStarted = true;
            // Passes the general settings to the singleton holder; the consumer count logged below
            // comes from the same instance.
            var eventSource = await CommonTools.Tools.SharedResource.SharedResourceHolder<EventReceiver, Lanviza.Settings.GeneralSettings.LanvizaGeneralSettings, LanvizaEventSourceFactory>.Instance.GetResourceAsync(generalSettings, _cancellationTokenSource.Token);
            _eventSource = eventSource;
            _eventSource.EventReceived += OnRawEvent;
            Log.GetLogger().LogInfo(
                $"Lanviza event processor initialized. Current number of active consumers = {CommonTools.Tools.SharedResource.SharedResourceHolder<EventReceiver, Lanviza.Settings.GeneralSettings.LanvizaGeneralSettings, LanvizaEventSourceFactory>.Instance.ConsumersCount}");
        }
        catch (System.OperationCanceledException ex)
        {
            // A cancellation caused by Stop is logged at debug level rather than as an error.
            Log.GetLogger().LogDebugException(ex, "Lanviza plugin was stopped while trying to initialize");
        }
        catch (System.Exception ex)
        {
            Log.GetLogger().LogException(ex, "An error occured while initializing Lanviza plugin");
        }
    }

    public override Gardalor.PluginSettings SetSettings(Gardalor.PluginSettings settings)
    {
        // Always throws, whatever settings are passed.
        throw new System.NotImplementedException("SetSettings moved to IEventProcessorConfigurator");
    }

    public override void Stop()
    {
        if (!_isStarted)
            return;
        _isStarted = false;
        // Cancelling first makes a pending await throw instead of going on to attach the handler.
        _cancellationTokenSource?.Cancel();
        // Balances the GetResourceAsync request made in Start.
        CommonTools.Tools.SharedResource.SharedResourceHolder<EventReceiver, Lanviza.Settings.GeneralSettings.LanvizaGeneralSettings, LanvizaEventSourceFactory>.Instance.RemoveConsumer();
        var hasEventSource = _eventSource != null;
        if (hasEventSource)
        {
            // Removes this processor's handler so the shared receiver stops routing records into
            // this relay.
            _eventSource.EventReceived -= OnRawEvent;
        }

        Log.GetLogger().LogDebug($"Lanviza stopped event processor. Current number of active consumers = {CommonTools.Tools.SharedResource.SharedResourceHolder<EventReceiver, Lanviza.Settings.GeneralSettings.LanvizaGeneralSettings, LanvizaEventSourceFactory>.Instance.ConsumersCount}");
    }

    private void OnRawEvent(object sender, LanvizaEventRecord eventArgs)
    {
        _rawEventRelay.OnRawEvent(eventArgs);
    }
}
