/*
 * Connects a channel to a pooled event receiver. Start converts the general and channel settings
 * and builds an EventTranslator. It then takes a receiver from the pool and subscribes to
 * EventReceived, so each record goes through HandleRawEvent into the translator. Stop cancels a
 * pending pool request, releases this consumer and unsubscribes. _isInitialized makes Stop do
 * nothing if Start failed before the pool request, and makes a repeated Stop a no-op.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;

using Gardalor;
using Gardalor.RealTimeFrameProviding;

using ZkBioSecurity.ClientPool;
using ZkBioSecurity.Common;
using ZkBioSecurity.Settings.GeneralSettings;
using ZkBioSecurity.Settings.ChannelSettings;

[Guid("D80274FC-04E0-41BC-B3D4-051130F8707D")]
[PluginHasSettings]
[PluginGUILocalizedName("Plugins.Integration.ZkBioSecurity.PluginName")]
internal class ZkBioSecurityEventProcessor : EventProcessor
{
	/// <summary>
	/// Being async void, Start returns to its caller at the first await. Failures are logged, not
	/// thrown, and missing settings leave the processor uninitialized.
	/// </summary>
	public override async void Start(PluginSettings pluginSettings)
	{
		bool isSettingsValid = (pluginSettings.generalSettings != null) && (pluginSettings.channelSpecificSettings != null);
		if(!isSettingsValid)
		{
			LogManager.GetLogger().LogError("An error occured while initialize ZkBioSecurity plugin. Empty configuration..");

			return;
		}
		try
		{
			_cancellationTokenSource = new CancellationTokenSource();

			var generalSettings = ModelResolver.ToModel<ZkBioSecurityGeneralSettings>(pluginSettings.generalSettings);
			var channelSettings = ModelResolver.ToModel<ZkBioSecurityChannelSettings>(pluginSettings.channelSpecificSettings);

			_eventDelegate = new EventTranslator(GenerateEvent, channelSettings.EventReceivingSettings);

			// Set before the pool call so Stop still cancels and releases the consumer if Start is
			// stopped mid-await, and not before: a failure before it asked the pool for nothing.
			_isInitialized = true;
			_clientHolder = await ZkBioSecurityEventsClientPool.Instance.GetResourceAsync(generalSettings, _cancellationTokenSource.Token);
			_clientHolder.EventReceived += HandleRawEvent;

			LogManager.GetLogger().LogInfo($"ZkBioSecurity event processor initialized. Current number of active consumers = {ZkBioSecurityEventsClientPool.Instance.ConsumersCount}");
		}
		catch (OperationCanceledException e)
		{
			LogManager.GetLogger().LogDebugException(e, "ZkBioSecurity plugin was stopped while trying to initialize");
		}
		catch (Exception e)
		{
			LogManager.GetLogger().LogException(e, "An error occured while initializing ZkBioSecurity plugin");
		}
	}

	public override PluginSettings SetSettings(PluginSettings settings)
	{
		throw new NotImplementedException("SetSettings moved to IEventProcessorConfigurator");
	}

	public override void Stop()
	{
		if (!_isInitialized) return;
		_isInitialized = false;
		
		_cancellationTokenSource?.Cancel();

		// Reached even when the pool request failed or was cancelled, because _isInitialized was
		// set before that request.
		ZkBioSecurityEventsClientPool.Instance.RemoveConsumer();
		if(_clientHolder!=null)
		{
			_clientHolder.EventReceived -= HandleRawEvent;
		}

		LogManager.GetLogger().LogDebug($"ZkBioSecurity stopped event processor. Current number of active consumers = {ZkBioSecurityEventsClientPool.Instance.ConsumersCount}");
	}

	/// <summary>
	/// Runs on whichever thread raises EventReceived and forwards the record unchanged.
	/// </summary>
	private void HandleRawEvent(object sender, AccessEventRecord e)
	{
		_eventDelegate.HandleRawEvent(e);
	}

	#region PrivateFields

	private EventReceiver _clientHolder;
	private bool _isInitialized;
	private CancellationTokenSource _cancellationTokenSource;

	private EventTranslator _eventDelegate;

	#endregion
}
