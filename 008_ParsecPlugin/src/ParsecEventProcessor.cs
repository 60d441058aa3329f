using System;
using System.Runtime.InteropServices;
using System.Threading;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;
using ParsecPlugin.EventReceiving;
using ParsecPlugin.Parsec;
using ParsecPlugin.Settings.ChannelSpecificSettings;
using ParsecPlugin.Settings.GeneralSettings;

/// <summary>
/// Raises a ParsecEvent on its channel for each event of the channel's access points, through the
/// event connection its domains share with other channels (EventReceiverRegistry).
/// </summary>
[Guid("9E4D2B61-5A3C-4F87-B1D0-7C28E6F3A915")]
[PluginHasSettings]
[PluginGUILocalizedName("Plugins.Integration.Parsec.PluginName")]
internal class ParsecEventProcessor : EventProcessor
{
    private readonly CancellationTokenSource _stop = new CancellationTokenSource();
    private ChannelEventReceiver _receiver;

    public override async void Start(PluginSettings settings)
    {
        var generalSettings = Read<ParsecGeneralConnectionSettings>(settings.generalSettings);
        var channelSettings = Read<ParsecChannelSpecificSettings>(settings.channelSpecificSettings);
        if (generalSettings == null || channelSettings == null)
        {
            Logger.LogError("An error occured while initialize Parsec plugin. Empty configuration");
            return;
        }

        try
        {
            ChannelEventReceiver receiver = await EventReceiverRegistry.ApplySettingsAsync(generalSettings, channelSettings, _stop.Token);
            receiver.EventReceived += OnEventReceived;
            _receiver = receiver;
            if (_stop.IsCancellationRequested)
            {
                Release();
            }
        }
        catch (OperationCanceledException)
        {
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "An error occured while initializing Parsec plugin");
        }
    }

    public override void Stop()
    {
        _stop.Cancel();
        Release();
    }

    public override PluginSettings SetSettings(PluginSettings settings)
    {
        return settings;
    }

    private void Release()
    {
        ChannelEventReceiver receiver = Interlocked.Exchange(ref _receiver, null);
        if (receiver != null)
        {
            receiver.EventReceived -= OnEventReceived;
            receiver.Dispose();
        }
    }

    private void OnEventReceived(EventMessage eventMessage)
    {
        GenerateEvent(new ParsecEvent(eventMessage), false);
    }

    /// <summary>
    /// Settings as the config keeps them: the settings object, or its JSON text.
    /// </summary>
    private static T Read<T>(object settings) where T : class
    {
        return settings as T ?? (settings is string json && json.Length > 0 ? JsonConvert.DeserializeObject<T>(json) : null);
    }
}
