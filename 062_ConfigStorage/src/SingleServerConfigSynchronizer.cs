/*
 * Keeps this server's cached single-server config in step with the remote configuration storage
 * through a polling loop. Start runs CheckAndSync on a long-running task, waits the given delay
 * and repeats without end, logging any exception that escapes a pass. Each pass skips a stopped or
 * stopping server and clears the storage info if the storage no longer reports this server as
 * attached. It then applies a newer config when the revision changes, and checks the stored
 * storage ID and location against what the storage reports. Subscribers learn of changes through
 * the two events.
 */
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Common;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.Network;
using ConfigStorage.StorageProviding;
using System;
using System.Linq;
using System.Threading.Tasks;

/// <summary>
/// Synchronizes the server configuration with the configuration storage.
/// </summary>
class SingleServerConfigSynchronizer
{
	public event Action ConfigRefreshed;
	public event Action<SingleServerConfig> NewerSingleServerConfigDetected;

	private readonly Guid _serverId;
	/// <summary>
	/// A null result from the reader is not cached, so the read is retried on each access until it
	/// returns a config.
	/// </summary>
	private SingleServerConfig SingleServerConfig
	{
		get
		{
			if (_singleServerConfig == null)
				_singleServerConfig = _singleServerConfigReader.TryGetSingleServerConfig();

			return _singleServerConfig;
		}
	}
	private SingleServerConfig _singleServerConfig;

	private readonly IMcLogger Logger = Loggers.ServerLogger;
	private readonly IStorageProvider _storageLocationService;
	private readonly IServerNotifier _singleServerController;
	private readonly ISingleServerConfigReader _singleServerConfigReader;
	private readonly IConfigStore _multiServerBackuper;
	private readonly IUserConfigProvider _clientsConfigGetter;

	public SingleServerConfigSynchronizer(IStorageProvider storageLocationService, Guid serverId,
		IServerNotifier singleServerController, ISingleServerConfigReader singleServerConfigReader,
		IConfigStore multiServerBackuper, IUserConfigProvider clientsConfigGetter)
	{
		_storageLocationService = storageLocationService ?? throw new ArgumentNullException(nameof(storageLocationService));
		_clientsConfigGetter = clientsConfigGetter ?? throw new ArgumentNullException(nameof(clientsConfigGetter));
		_multiServerBackuper = multiServerBackuper ?? throw new ArgumentNullException(nameof(multiServerBackuper));
		_singleServerController = singleServerController ?? throw new ArgumentNullException(nameof(singleServerController));
		_singleServerConfigReader = singleServerConfigReader ?? throw new ArgumentNullException(nameof(singleServerConfigReader));

		_serverId = serverId;
	}

	/// <summary>
	/// Never returns. The delay follows each finished pass, so with the 5000 ms default the gap
	/// between pass starts is the pass time plus 5 s.
	/// </summary>
	public static async Task Start(SingleServerConfigSynchronizer synchronizer, int delayMs = 5000)
	{
		while (true)
		{
			try
			{
				var checkTask = new Task(synchronizer.CheckAndSync, TaskCreationOptions.LongRunning);
				checkTask.Start();
				await checkTask.ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				Loggers.LogExceptionInfo(ex, $"Configuration synchronizer.Emergency error, continue to synchronize through {delayMs} ms {ex}");
			}

			await Task.Delay(delayMs).ConfigureAwait(false);
		}
	}

	/// <summary>
	/// Only ConfigStorageException is handled here; any other exception escapes to the loop in
	/// Start, which logs it and continues.
	/// </summary>
	public void CheckAndSync()
	{
		if (_singleServerController.ServerState == ServerStates.Stopped || _singleServerController.ServerState == ServerStates.Stopping)
			return;

		try
		{
			if (IsServerDetachedFromStorage())
				return;

			// If the update check throws, the location check is skipped for this pass.
			CheckForUpdatesAndApply();
			DetectAndFixECC();
		}
		catch(ConfigStorageException e)
		{
			if (StorageHelpers.GetExceptionType(e) == ConfigStorage.SingleServer.ExceptionTypes.AuthException)
			{
				// Only a refusal of the storage's credentials gets the recovery attempt with a
				// configuring user's credentials. Other failures go straight to the Fatal status.
				TryModifyStorageLocationForFirstUserInConfig();
			}
			// Fatal is reported after the recovery attempt too, whether it succeeded or not; a
			// later pass sets Available again in CheckForUpdatesAndApply.
			_singleServerController.NotifyAvailabilityChanged(AvailabilityStatus.Fatal);
			Loggers.LogExceptionInfo(e, "Could not check if you need to update the server config.");
		}
	}

	/// <summary>
	/// A matching storage ID from the storage at the stored location ends the check, while a
	/// mismatch or any error falls through to ModifyStorageLocationIfNeed. Errors from both steps
	/// are logged and not rethrown.
	/// </summary>
	private void DetectAndFixECC()
	{
		try
		{
			var storageInfo = _storageLocationService.GetStorageInfo();
			var storageLocation = storageInfo.StorageLocation;
			var storageId = storageInfo.StorageAuthInfo;
			var networkProtocol = NetworkProtocolHelper.GetSupportedProtocol();

			var storageLocationOnStorageServer = new ConfigProvider(new ServerUrls(storageLocation, networkProtocol), storageId).GetStorageId();
			if (storageInfo.StorageId == storageLocationOnStorageServer)
				return;
		}
		catch (Exception ex)
		{
			Loggers.LogExceptionInfo(ex, "Error checking is actual if the ECC address.");
		}

		try
		{
			ModifyStorageLocationIfNeed();
		}
		catch (Exception ex)
		{
			Loggers.LogExceptionInfo(ex, "Error trying to update the EXC address.");
		}
	}

	/// <summary>
	/// Any status other than Attached counts as detached. The storage info becomes
	/// StorageInfo.Empty with the auth info kept, ConfigRefreshed is raised, and the caller skips
	/// the rest of the pass.
	/// </summary>
	private bool IsServerDetachedFromStorage()
	{
		if (_storageLocationService.GetServerConnection().ReceiveServerAttachmentStatus(_serverId) == ServerAttachmentStatus.Attached)
			return false;

		var storageAuthInfo = _storageLocationService.GetStorageInfo().StorageAuthInfo;
		Logger.LogInfo($"ModifyStorageLocation from IsServerDetachedFromStorage: {StorageInfo.Empty.StorageUrl}");
		_storageLocationService.SetStorageInfo(storageAuthInfo, StorageInfo.Empty);

		RaiseConfigRefreshed();
		return true;
	}

	private void CheckForUpdatesAndApply()
	{
		CommonConfigInfo commonConfigInfo = _storageLocationService.GetServerConnection().ReceiveStorageCommonConfigInfo();

		// Available is reported as soon as the storage answers, before the revision check, so a
		// pass with no change still replaces an earlier Fatal.
		_singleServerController.NotifyAvailabilityChanged(AvailabilityStatus.Available);
		if (!StorageHelpers.IsRevIdChange(commonConfigInfo.RevId, SingleServerConfig))
			return;

		GetAndApplyUpdates();
	}

	private void GetAndApplyUpdates()
	{
		// The same bytes are unzipped twice: one result is backed up whole, the other is cut down
		// to this server's part.
		byte[] commonConfigData = _storageLocationService.GetServerConnection().ReceiveConfigBytes();
		CommonConfig newCommonConfig = ConfigUnzipper.GetUnzippedConfig(commonConfigData);
		SingleServerConfig newSingleServerConfig = AccessRights.CutToSingleServersConfig(ConfigUnzipper.GetUnzippedConfig(commonConfigData), _serverId);

		_multiServerBackuper.MakeBackup(newCommonConfig);

		_clientsConfigGetter.ImportConfigBytes(commonConfigData);

		Logger.LogInfo($"SYNCRONIZER detected new singleServerConfig. secChannelsCount: { newSingleServerConfig.Config.ChannelsConfig.SecChannels.Count()}, " +
								 $"revId: { newSingleServerConfig.Config.RevId}");
		// Replacing the cache makes later revision checks compare against this config's RevId.
		_singleServerConfig = newSingleServerConfig;
		_singleServerConfig.Config.CheckChannelBindingsInConfig();

		RaiseNewerConfigDetected(newSingleServerConfig);
	}

	private void ModifyStorageLocationIfNeed()
	{
		var storageInfo = _storageLocationService.GetStorageInfo();
		var storageLocation = storageInfo.StorageLocation;
		var networkProtocol = NetworkProtocolHelper.GetSupportedProtocol();

		var serverUrlsService = new ServerUrls(storageLocation, networkProtocol);
		var storageAuthInfo = storageInfo.StorageAuthInfo;
		var configProvider = new ConfigProvider(serverUrlsService, storageAuthInfo);

		// Relocation needs the storage to report a location that differs from the stored one and
		// is not empty. The config fetched from that new location with the current auth info must
		// also contain this server. The storage ID is taken from the currently stored location.
		var locationFromStorageServer = configProvider.GetStorageLocation(false);

		var addressOfStorageChanged = !locationFromStorageServer.Equals(storageLocation);
		var locationIsEmpty = INetworkHelper.IsEmptyLocation(locationFromStorageServer);

		if (addressOfStorageChanged && !locationIsEmpty)
		{
			var storageId = configProvider.GetStorageId();

			var serverUrlToResultConfig = new ServerUrls(locationFromStorageServer, networkProtocol);
			var commonConfig = _storageLocationService.GetServerConnection(storageAuthInfo, serverUrlToResultConfig).ReceiveConfig();

			bool getAccessToServer = commonConfig.HasServer(_serverId);

			if (getAccessToServer)
			{
				var newStorageInfo = new StorageInfo(storageAuthInfo,
													   locationFromStorageServer, storageId);
				Logger.LogInfo($"ModifyStorageLocation from ModifyStorageLocationIfNeed: {newStorageInfo.StorageLocation.HttpUrl}");
				_storageLocationService.SetStorageInfo(storageAuthInfo, newStorageInfo);
			}
		}
	}

	/// <summary>
	/// This runs after the storage rejected its stored credentials. The first user whose group can
	/// configure fetches the config, and that config's super-user credentials become the new
	/// storage auth. If no such user exists, First throws and the error is only logged.
	/// </summary>
	private void TryModifyStorageLocationForFirstUserInConfig()
	{
		if (SingleServerConfig == null)
			return;

		try
		{
			var user = SingleServerConfig.Config.Users.First(u => u.Group.CanConfigure);

			var authInfo = user.GetAuthInfo();
			var commonConfig = _storageLocationService.GetServerConnection(authInfo).ReceiveConfig();

			var storageInfo = _storageLocationService.GetStorageInfo();
			var storageId = storageInfo.StorageId;
			var storageLocation = storageInfo.StorageLocation;
			var authInfoForStorage = AuthInfo.CreateFromStrings(commonConfig.SuperUser, commonConfig.SuperPass);
			var networkProtocol = NetworkProtocolHelper.GetSupportedProtocol();
			var configController = new ServerUrls(storageLocation, networkProtocol);

			// The new credentials are stored only when the config at the stored location, read
			// with that user's credentials, contains this server; location and storage ID stay the
			// same.
			bool getAccessToServer = _storageLocationService.GetServerConnection(authInfo, configController).ReceiveConfig().HasServer(_serverId);

			if (getAccessToServer)
			{
				var newStorageInfo = new StorageInfo(authInfoForStorage, storageLocation, storageId);
				Logger.LogInfo($"ModifyStorageLocation from TryModifyStorageLocationForFirstUserInConfig: {newStorageInfo.StorageUrl}");
				_storageLocationService.SetStorageInfo(authInfo, newStorageInfo);
			}
		}
		catch (Exception ex)
		{
			Loggers.LogExceptionInfo(ex, "Configuration synchronizer.Error modifying repository with first user");
		}
	}

	private void RaiseConfigRefreshed()
	{
		ConfigRefreshed?.Invoke();
	}

	private void RaiseNewerConfigDetected(SingleServerConfig newConfig)
	{
		NewerSingleServerConfigDetected?.Invoke(newConfig);
	}
}
