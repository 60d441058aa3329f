using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;
using OrionPlugin;
using OrionPlugin.Service;
using OrionPlugin.Settings;

/// <summary>
/// Raises the events of the Orion Pro module's log on its channel: an OrionEvent for each event of
/// the channel's device items, and an OrionDoorOpenedEvent besides when a person asked to pass and
/// nothing refused it.
/// </summary>
[Guid("B5A2E7C4-3D91-4E08-8F6B-1C2D9A7E4F35")]
[PluginHasSettings]
[PluginGUILocalizedName("Plugins.Integration.Orion.OrionIntegration")]
internal class OrionEventProcessor : EventProcessor
{
    private OrionChannelSettings _channelSettings;
    private OrionEventSource _source;
    private OrionEventPoller _poller;
    private volatile bool _stopped;

    public override void Start(PluginSettings settings)
    {
        var generalSettings = Read<OrionGeneralSettings>(settings.generalSettings);
        if (generalSettings == null)
        {
            OrionIntegrationPlugin.Logger.LogError("An error occured while initialize Orion plugin. Empty configuration");
            return;
        }

        _channelSettings = Read<OrionChannelSettings>(settings.channelSpecificSettings) ?? new OrionChannelSettings();
        _source = new OrionEventSource(generalSettings);
        Task.Run(() =>
        {
            try
            {
                _source.Reinitialize();
            }
            catch (Exception ex)
            {
                // The poller signs in again after each failed cycle.
                OrionIntegrationPlugin.Logger.LogException(ex, "An error occured while connecting to Orion Pro");
            }

            if (_stopped)
            {
                return;
            }

            _poller = OrionEventPoller.StartNew(_source);
            _poller.EventReceived += OnEventReceived;
            if (_stopped)
            {
                _poller.Dispose();
            }
        });
    }

    public override void Stop()
    {
        _stopped = true;
        OrionEventPoller poller = _poller;
        if (poller != null)
        {
            poller.EventReceived -= OnEventReceived;
            poller.Dispose();
        }

        _source?.Dispose();
    }

    public override PluginSettings SetSettings(PluginSettings settings)
    {
        return settings;
    }

    private void OnEventReceived(EventReceivedArgs args)
    {
        if (_channelSettings.DeviceItemIds.Count > 0 && !_channelSettings.DeviceItemIds.Contains(args.DeviceItemId))
        {
            return;
        }

        GenerateEvent(new OrionEvent(args), false);
        if (IsDoorOpened(args))
        {
            string personFullName = string.Join(" ", args.PersonLastName, args.PersonFirstName, args.PersonMiddleName).Trim();
            GenerateEvent(new OrionDoorOpenedEvent(args.AccessPointName, personFullName, (OrionEventPassMode)args.PassMode), false);
        }
    }

    /// <summary>
    /// A person asked to pass in a direction and no check refused or held the pass (a duress code
    /// opens the door too).
    /// </summary>
    internal static bool IsDoorOpened(EventReceivedArgs args)
    {
        return args.PersonId != 0 && args.PassMode != (int)OrionEventPassMode.None
               && !(args.IsBlocked || args.IsNoRights || args.IsBrokenAntipassback || args.IsBrokenTimeWindow || args.IsExpired
                    || args.IsAdditionalCodeInputError || args.IsConfirmationCodeError || args.IsConfirmationWaiting);
    }

    /// <summary>
    /// Settings as the config keeps them: the settings object, or its JSON text.
    /// </summary>
    private static T Read<T>(object settings) where T : class
    {
        return settings as T ?? (settings is string json && json.Length > 0 ? JsonConvert.DeserializeObject<T>(json) : null);
    }
}
