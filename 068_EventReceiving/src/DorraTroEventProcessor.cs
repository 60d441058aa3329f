using System;

using System.Runtime.InteropServices;
using System.Threading;

using ExternalSystems.Common;
using ExternalSystems.Common.Events;

using CommonTools.Tools.SharedResource;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using DorraTro.EventReceiving;
using DorraTro.Settings.GeneralSettings;
using DorraTro.Settings.ChannelSettings;

[PluginHasSettings]
[Guid("60177BAA-8E9E-4038-943A-2789B2FDB126")]
[PluginGUILocalizedName("Plugins.Integration.DorraTro.PluginName")]
internal class DorraTroEventProcessor : EventProcessor
{
    #region Поля

    private DorraTroEventHandler _eventHandler;
    private CancellationTokenSource _cancellationTokenSource = null;
    private EventReceiverService _client;
    private bool _isConfigured;

    #endregion

    #region IEventProcessorConfigurator

    /// <summary>
    /// async void, so the host never sees failures; every exception is caught and logged here
    /// instead of propagating.
    /// </summary>
    public override async void Start(PluginSettings settings)
    {
        if (settings.generalSettings == null || settings.channelSpecificSettings == null)
        {
            DorraTroPlugin.Log.LogError("An error occured while initialize DorraTro plugin. Empty configuration.");
            return;
        }
        try
        {
            // A fresh token per configuration; Stop cancels it to abort a pool request that has
            // not finished yet.
            _cancellationTokenSource = new CancellationTokenSource();

            var generalSettings = ObjectConversionHelper.ConvertObjectToType<DorraTroGeneralSettings>(settings.generalSettings);
            var channelSettings = ObjectConversionHelper.ConvertObjectToType<DorraTroChannelSettings>(settings.channelSpecificSettings);

            _eventHandler = new DorraTroEventHandler(channelSettings.EventReceivingSettings, GenerateEvent);

            // Set before the client is obtained, so Stop cancels and releases a consumer even if the
            // awaited pool request fails or is still pending, and not before: a failure before it
            // asked the pool for nothing.
            _isConfigured = true;
            // The pool hands out one client per general settings, so channels with equal settings
            // share a single polling client.
            _client = await DorraTroEventsClientPool.Instance.GetResourceAsync(generalSettings, _cancellationTokenSource.Token);
            // Subscribed only after the handler exists, so no event arrives before it can be
            // handled.
            _client.EventReceived += OnEventReceived;
        }
        catch (OperationCanceledException ex)
        {
            DorraTroPlugin.Log.LogDebugException(ex, "DorraTro plugin was stopped while trying to initialize");
        }
        catch (Exception ex)
        {
            DorraTroPlugin.Log.LogException(ex, "An error occured while initializing DorraTro plugin");
        }
    }

    public override PluginSettings SetSettings(PluginSettings settings)
    {
        throw new NotImplementedException("SetSettings moved to IEventProcessorConfigurator");
    }

    public override void Stop()
    {
        // Stop on an unconfigured processor must not decrement the pool's consumer count.
        if (!_isConfigured)
            return;
        _isConfigured = false;

        _cancellationTokenSource?.Cancel();

        // Releases this processor's share of the pooled client; the client stays alive while other
        // consumers remain.
        DorraTroEventsClientPool.Instance.RemoveConsumer();

        if (_client != null)
        {
            // Unsubscribing matters because the shared client outlives this processor and would
            // otherwise keep calling it.
            _client.EventReceived -= OnEventReceived;
        }

        DorraTroPlugin.Log.LogDebug($"DorraTro stopped event processor. Current number of active consumers = {DorraTroEventsClientPool.Instance.ConsumersCount}");
    }

    #endregion

    #region Другие методы

    private void OnEventReceived(object sender, AccessEventRecord dorraTroEvent)
    {
        _eventHandler.HandleExternalSystemEvent(dorraTroEvent);
    }

    #endregion
}


/// <summary>
/// Класс извлечения информации из события
/// </summary>
internal class DorraTroEventObjectInfoExtractor : IEventObjectInfoExtractor<AccessEventRecord>
{
    public static readonly DorraTroEventObjectInfoExtractor Instance = new DorraTroEventObjectInfoExtractor();

    public bool TryGetObjectKey(AccessEventRecord eventDto, ExternalSystemObjectTypes objectType, out string objectKey)
    {
        // Every event yields a key regardless of the requested object type, so lookup never fails
        // here. The key is the device id, the key of a device in the object filter.
        objectKey = eventDto.DeviceId;
        return true;
    }

    public RawEvent ConvertToRawEvent(AccessEventRecord eventDto)
    {
        // The event's own code is both its type (described through DorraTroEventType when known)
        // and the number shown with it; an event without a numeric code gets 0.
        int.TryParse(eventDto.EventNameId, out int eventTypeCode);
        return new DorraTro.DorraTroRawEvent
        {
            EventTime = eventDto.OccurredAtUtc,
            EventTypeCode = eventTypeCode,
            EventTypeDescription = eventDto.EventName,
            EventTypeNumberCode = eventTypeCode,
            EventCategoryName = eventDto.Category,
            EventSubCategoryName = eventDto.Subcategory,
            DeviceId = eventDto.DeviceId,
            DeviceName = eventDto.DeviceName,
            DeviceResourceName = eventDto.ResourceName,
            ExitZoneName = eventDto.ZoneExit,
            EnterZoneName = eventDto.ZoneEnter,
            UserId = eventDto.UserId,
            UserFullName = eventDto.FullName,
            UserCredential = eventDto.Identifier,
            ExternalEventId = eventDto.Id,
            Car = eventDto.Cars,
            EventReceiveTimeUtc = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)
        };
    }
}
