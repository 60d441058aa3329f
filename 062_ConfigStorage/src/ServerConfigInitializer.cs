/*
 * Makes sure the current server has a configuration storage and a local single-server config.
 * TryCreatStorageOnCurrentServerIfNeed reads the stored storage info and the local single-server
 * config. It then either only saves a fresh single-server config or runs the full creation path.
 * That path picks a config through GetCorrectServerConfigOrCreate and strips settings and union
 * users from it. It then backs the config up through the config store, activates storage for this
 * server's ID, saves the config locally, and records the loopback location with the config's
 * super-user credentials as the storage info.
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

class ServerConfigInitializer
{
	private readonly PlatformInfoProvider _platformInfoProvider;
	private readonly ISingleServerConfigStore _singleServerConfigStore;
	private readonly ISingleServerConfigReader _singleServerConfigReader;
	private readonly IStorageProvider _storageLocationService;
	/// <summary>
	/// Receives the backup of the whole config made just before storage activation.
	/// </summary>
	private readonly IConfigStore _multiServerBackuper;
	private readonly IConfigWriter _configWriter;
	private readonly RootPasswordProvider _rootPasswordProvider;
	private readonly IMcLogger Logger;

	public ServerConfigInitializer(ISingleServerConfigProvider configProvider, IConfigSynchronizer configSynchronizer, PlatformInfoProvider platformInfoProvider)
	{
		_platformInfoProvider = platformInfoProvider;
		_singleServerConfigReader = configProvider.SingleServerConfigReader;
		_storageLocationService = configProvider.StorageProvider;
		_multiServerBackuper = configProvider.ConfigStore;
		_configWriter = configSynchronizer.ConfigWriter;
		_singleServerConfigStore = configProvider.SingleServerConfigStore;
		_rootPasswordProvider = configProvider.RootPasswordProvider;
		Logger = Loggers.ServerLogger;
	}

	/// <summary>
	/// There are three outcomes. With no stored URL or an empty storage ID, storage is created
	/// here. With a stored URL but no local single-server config, only a fresh config is saved and
	/// the storage info is left as is. With a local config whose first server is not this server,
	/// storage is created from that config.
	/// </summary>
	public void TryCreatStorageOnCurrentServerIfNeed(IServerPorts portSettings)
	{
		var storageInfo = _storageLocationService.GetStorageInfo();
		var oldStorageUrl = storageInfo.StorageUrl;
		var oldStorageId = storageInfo.StorageId;

		if (string.IsNullOrEmpty(oldStorageUrl) || oldStorageId.Equals(Guid.Empty))
		{
			Logger.LogInfo($"Create an EXC on the current server because there is no EXC address or its ID. " +
				$"StorageUrl: {oldStorageUrl}, storageId: {oldStorageId}");

			CreateStorageOnCurrentServer("127.0.0.1", portSettings, _platformInfoProvider.PlatformInformation);
			return;
		}

		var singleServerConfig = _singleServerConfigReader.TryGetSingleServerConfig();
		var serverId = _singleServerConfigReader.TryGetServerId();

		// The URL test always holds here, because an empty URL already returned above.
		if (singleServerConfig == null && !string.IsNullOrEmpty(oldStorageUrl))
		{
			var host = "127.0.0.1";

			var serverConfig = CreateCurrentServerConfig(host, portSettings, _platformInfoProvider.PlatformInformation);

			_singleServerConfigStore.SaveSingleServerConfig(serverConfig);
		}
		else if (singleServerConfig == null || singleServerConfig.Config.Servers.First().Id != serverId)
		{
			Logger.LogInfo($"Create an ECC on the current server, because there is no single-trigger config or it is broken (it does not contain the current server). " +
				$"serverConfig == null: {singleServerConfig == null}, serverId: {serverId}");

			CreateStorageOnCurrentServer("127.0.0.1", portSettings, _platformInfoProvider.PlatformInformation);
		}
	}

	/// <summary>
	/// The one server gets this server's ID, the localized default name formatted with 1, empty
	/// license params and the given host and ports; the config is built around the root password
	/// hash.
	/// </summary>
	private SingleServerConfig CreateCurrentServerConfig(string serverHost, IServerPorts portSettings, PlatformInformation platformInformation)
	{
		var server = new SecServer()
		{
			Id = _singleServerConfigReader.TryGetServerId(),
			Name = string.Format(Localization.Strings.Configurator.ServersConfigEditor.NewServerDefaultName, 1),
			LicParams = new LicParams(),
			PlatformInformation = platformInformation,
			ServerNetworkInfo = new ServerNetworkInfo()
			{
				Ip = serverHost,
				Port = portSettings.GetTcpPort(),
				SslPort = portSettings.GetSslPort()
			}
		};

		var config = new CommonConfig(_rootPasswordProvider.GetRootPasswordInfo().RootPassHash);
		config.AddServer(server);
		return new SingleServerConfig(config);
	}

	/// <summary>
	/// The storage info is written only after the backup, ActivateStorage and the local save have
	/// all returned, so a throw in any earlier step leaves the old storage info in place.
	/// </summary>
	private void CreateStorageOnCurrentServer(string serverHost, IServerPorts portSettings, PlatformInformation platformInformation)
	{
		var newStorageLocation = new ServerLocation(serverHost, portSettings.GetTcpPort(), portSettings.GetSslPort());
		Logger.LogInfo($"Initiate the creation of the EXC on the current server, the port: {portSettings.GetTcpPort()}");
		var serverConfig = GetCorrectServerConfigOrCreate(serverHost, portSettings, platformInformation);

		Logger.LogInfo($"Make a complete backup config, revid: {serverConfig.Config.RevId}");

		// A fresh config Id is assigned, and bot, cloud and monitoring proxy settings are reset to
		// new objects; the proxy settings are replaced only when they already exist.
		serverConfig.Config.Id = Guid.NewGuid();
		serverConfig.Config.BotServiceSettings = new Gardalor.MessengerBotIntegrationDTO.BotServiceSettings();
		serverConfig.Config.CloudSettings = new CloudSettings();
		if (serverConfig.Config.MonitoringInfo?.ProxySettings != null)
			serverConfig.Config.MonitoringInfo.ProxySettings = new MonitoringProxySettings();

		// Union users are removed before the backup, so neither the backup nor the locally saved
		// config, which is the same object, contains them.
		var proxyUsers = serverConfig.Config.Users.Where(user=>user.IsUnionUser).ToList();
		serverConfig.Config.RemoveUsers(proxyUsers);
		_multiServerBackuper.MakeBackup(serverConfig.Config.GetDeepCopy());

		Logger.LogInfo($"Initiate the creation of the current EXK");
		var serverId = _singleServerConfigReader.TryGetServerId();

		_configWriter.ActivateStorage(serverId);

		Logger.LogInfo($"Save SingeServer config, Revid: {serverConfig.Config.RevId}");
		_singleServerConfigStore.SaveSingleServerConfig(serverConfig);

		Logger.LogInfo($"Expose authorization parameters + access to the ECC on the server." +
			$"StorageURL: {newStorageLocation.HttpUrl}, StorageId: {serverId}");

		var authInfo = AuthInfo.CreateFromStrings(serverConfig.Config.SuperUser, serverConfig.Config.SuperPass);
		// The server's own ID is used as the storage ID.
		var newStorageInfo = new StorageInfo(authInfo, newStorageLocation, serverId);

		Logger.LogInfo("ModifyStorageLocation from CreateCurrentStorage: " + newStorageInfo.StorageUrl);
		_storageLocationService.SetStorageInfo(authInfo, newStorageInfo);
	}

	/// <summary>
	/// A missing config, or ServersCount above 1 (for example 2), gives a brand-new config. A
	/// one-server config for another server ID gets that ID replaced through
	/// AccessRights.ReplaceServerId. Otherwise the stored config is returned unchanged.
	/// </summary>
	private SingleServerConfig GetCorrectServerConfigOrCreate(string host, IServerPorts portSettings, PlatformInformation platformInformation)
	{
		var serverId = _singleServerConfigReader.TryGetServerId();

		var singleServerConfig = _singleServerConfigReader.TryGetSingleServerConfig();
		if (singleServerConfig == null || singleServerConfig.Config.ServersCount > 1)
		{
			Logger.LogInfo($"Create an ECC based on a new config." +
				$"Since the config no or single-server config contains more servers than: {singleServerConfig?.Config.ServersCount ?? 0} ");

			var newServerConfig = CreateCurrentServerConfig(host, portSettings, platformInformation);
			return newServerConfig;
		}

		if (singleServerConfig.Config.Servers.First().Id != serverId)
		{
			Logger.LogInfo($"Create an ECC based on the old single-server config." +
				$"But changing Serverid in it." +
				$"OldServerid: {singleServerConfig.Config.Servers.First().Id}, " +
				$"currentServerId: {serverId}; " +
				$"channelsCount = {singleServerConfig.Config.ChannelsConfig.SecChannelsCount}.");

			var oldServerId = singleServerConfig.Config.Servers.First().Id;
			var newServerConfig = AccessRights.ReplaceServerId(singleServerConfig, serverId, oldServerId);
			
			return newServerConfig;
		}

		Logger.LogInfo($"Create an ECC based on the old config;" +	
			$"ChannelScount =. {singleServerConfig.Config.ChannelsConfig.SecChannelsCount}, " +
			$"serversCount = {singleServerConfig.Config.ServersCount}.");

		return singleServerConfig;
	}
}
