using System;
using System.Runtime.InteropServices;
using ExternalSystems.Common;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using HoneywellProWatchPlugin.EventReceiving;
using HoneywellProWatchPlugin.ProWatchDataObjects;
using HoneywellProWatchPlugin.Receiving;
using HoneywellProWatchPlugin.Settings;

/// <summary>
/// Raises a ProWatchEvent on its channel for each event and alarm of the Pro-Watch server, through the
/// subscription the channels share (ProWatchClientFacade).
/// </summary>
[Guid("7C1D9E2B-6A3F-4B8E-A5D4-3F2E1B0C9D8E")]
[PluginHasSettings]
[PluginGUILocalizedName("Plugins.Integration.HoneywellProWatch.PluginName")]
internal class ProWatchEventProcessor : EventProcessor
{
    private ProWatchClientFacade _facade;
    private bool _stopped;

    public override async void Start(PluginSettings settings)
    {
        if (settings.generalSettings == null)
        {
            HoneywellProWatchIntegrationPlugin.Logger.LogError("ProWatch. Empty configuration");
            return;
        }

        try
        {
            var facade = await ProWatchClientFacade.CreateAsync(ObjectConversionHelper.ConvertObjectToType<ProWatchGeneralSettings>(settings.generalSettings));
            facade.EventReceived += OnEventReceived;
            facade.AlarmReceived += OnEventReceived;
            _facade = facade;
            if (_stopped)
            {
                Stop();
            }
        }
        catch (Exception ex)
        {
            HoneywellProWatchIntegrationPlugin.Logger.LogException(ex, "ProWatch. The event processor failed to start");
        }
    }

    public override PluginSettings SetSettings(PluginSettings settings)
    {
        return settings;
    }

    public override void Stop()
    {
        _stopped = true;
        ProWatchClientFacade facade = _facade;
        _facade = null;
        if (facade != null)
        {
            facade.EventReceived -= OnEventReceived;
            facade.AlarmReceived -= OnEventReceived;
            facade.Dispose();
        }
    }

    private void OnEventReceived(PwEvent pwEvent)
    {
        GenerateEvent(new ProWatchEvent(pwEvent), false);
    }
}
