/*
 * Connects one channel to a shared Paxton live-event source and turns matching live events into
 * platform events. Start checks that both settings sections are present, takes the shared source
 * from SharedResourceHolder using the general settings, builds a LiveEventFilter from the channel
 * settings and attaches LiveEventServiceOnRequest. Stop works only after Start has passed its
 * settings check, and only once: it releases the shared consumer, cancels a request that may still
 * be pending and detaches the handler. SetSettings edits both settings sections in a modal window.
 * The two volatile flags are written on the Start path and read by Stop, which may run on another
 * thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using CommonTools.Tools;
using CommonTools.Tools.SharedResource;
using GUISDK.Helpers;
using PaxtonPlugin;
using PaxtonPlugin.EventReceiving.LiveEvent;
using PaxtonPlugin.Settings;

[PluginGUILocalizedName("Plugins.Integration.Paxton.PluginName")]
[Guid("FBB6E858-4BA3-4E94-9F09-A462954B7B4E")]
[PluginHasSettings]
internal class PaxtonEventProcessor : EventProcessor
{
    private PaxtonLiveEventSource LiveEventService;
    private CancellationTokenSource SubscribeExternalEvent;
    private volatile bool _isSettingTerminating;
    private volatile bool _isSettingsCorrect;
    private PaxtonChannelSettings Settings;
    private LiveEventFilter FilterExtension;

    /// <summary>
    /// Start goes back to its caller at the first await, so the host does not wait for the
    /// connection. An async void method has no task to carry an exception, so every failure is
    /// caught and logged in this method.
    /// </summary>
    public override async void Start(PluginSettings pluginSettings)
    {
        // When either section is missing, Start returns before _isSettingsCorrect is set, so a
        // later Stop does nothing.
        var isSettingsCorrect = pluginSettings.generalSettings != null && pluginSettings.channelSpecificSettings != null;
        if (!isSettingsCorrect)
        {
            PaxtonIntegrationPlugin.Logger.LogError("An error occured while initialize Paxton plugin. Empty configuration..");
            return;
        }

        try
        {
            // The token source is created before the request so that Stop can cancel it while
            // Start is still waiting.
            SubscribeExternalEvent = new CancellationTokenSource();
            // A settings object of the wrong type throws InvalidCastException here, and the
            // general catch below logs it.
            PaxtonGeneralSettings generalSettings = (PaxtonGeneralSettings)pluginSettings.generalSettings;
            PaxtonChannelSettings channelSettings = (PaxtonChannelSettings)pluginSettings.channelSpecificSettings;
            Settings = channelSettings;
            // Set before the resource is requested, so a stop during the await still removes the
            // consumer and cancels the request, and not before: a failure before it asked for none.
            _isSettingsCorrect = true;
            // One source is obtained per general settings and shared with other consumers. A
            // cancelled token from Stop ends the wait with OperationCanceledException.
            LiveEventService = await SharedResourceHolder<PaxtonLiveEventSource, PaxtonGeneralSettings, PaxtonConnectionFactory>.Instance.GetResourceAsync(generalSettings, SubscribeExternalEvent.Token);
            // Created before the handler is attached: the shared source may already be raising events.
            FilterExtension = new LiveEventFilter(Settings);
            // Stop detaches the same method, so each Start adds exactly one handler.
            LiveEventService.Request += LiveEventServiceOnRequest;
            generalSettings = null; //to help GC clean this useless component objects in time
            channelSettings = null;
        }
        catch (OperationCanceledException ex)
        {
            PaxtonIntegrationPlugin.Logger.LogDebugException(ex, "Paxton plugin was stopped while trying to initialize");
        }
        catch (Exception ex)
        {
            PaxtonIntegrationPlugin.Logger.LogException(ex, "An error occured while initializing Paxton plugin");
        }
    }

    /// <summary>
    /// Missing sections are filled with defaults first. These defaults stay in currentSettings even
    /// when the dialog is cancelled.
    /// </summary>
    public override PluginSettings SetSettings(PluginSettings currentSettings)
    {
        if (currentSettings.generalSettings == null)
        {
            currentSettings.generalSettings = new PaxtonGeneralSettings();
        }

        if (currentSettings.channelSpecificSettings == null)
        {
            currentSettings.channelSpecificSettings = new PaxtonChannelSettings();
        }

        var generalSettings = (PaxtonGeneralSettings)currentSettings.generalSettings;
        var channelSettings = (PaxtonChannelSettings)currentSettings.channelSpecificSettings;

        var settingsVm = new SettingsVm(generalSettings, channelSettings);
        var settingsWindow = new PaxtonSettingsWindow
        {
            Owner = AncestorHelper.FindActiveWindow(),
            DataContext = settingsVm
        };

        bool? modalWindowResult = settingsWindow.ShowDialog();
        const bool successfullSettingsValue = true;
        // A nullable bool compared with true is false for both false and null, so closing the
        // window without confirming keeps the settings as they were.
        bool isSettingsValid = modalWindowResult == successfullSettingsValue;

        if (!isSettingsValid)
            return currentSettings;

        // Both sections are replaced with the objects the view models build for saving, not with
        // the objects passed in.
        currentSettings.generalSettings = settingsVm.GeneralSettingsVm.GetSettingsForSave();
        currentSettings.channelSpecificSettings = settingsVm.ChannelSettingsVm.GetGeneralSettingsForSave();

        return currentSettings;
    }

    public override void Stop()
    {
        if (_isSettingTerminating)
            return;

        if (!_isSettingsCorrect)
            return;

        _isSettingTerminating = true;
        // The shared consumer is released before the pending request is cancelled.
        SharedResourceHolder<PaxtonLiveEventSource, PaxtonGeneralSettings, PaxtonConnectionFactory>.Instance.RemoveConsumer();
        SubscribeExternalEvent?.Cancel();
        // LiveEventService is still null when Stop comes before the await finishes or after Start
        // failed, so there is no handler to detach.
        if (LiveEventService == null)
            return;

        LiveEventService.Request -= LiveEventServiceOnRequest;
    }

    private void LiveEventServiceOnRequest(LiveEventModel[] events)
    {
        //according to 3rd party documentation,
        //there is only one event in array as we subscribed only to "single events mode" but not "bulk" events
        var eventModel = events[0];
        // Events that the channel's filter rejects are dropped before any PaxtonEvent is created.
        if (!FilterExtension.IsObjectTypeMatchesGeneralSetting(eventModel))
            return;

        var paxtonEvent = new PaxtonEvent(eventModel);
        GenerateEvent(paxtonEvent, false);
    }
}
