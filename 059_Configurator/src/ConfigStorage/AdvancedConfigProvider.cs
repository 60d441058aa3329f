/*
 * Extends the base config provider with operations that move the configuration storage role
 * between servers, repair servers that point at the wrong storage, and change a server's host or
 * port. All its own requests go through a private request sender built from the same URL,
 * credentials and timeout as the base. The storage-moving methods create extra senders aimed at
 * other servers and resolve server ids through TryGetServerId. They finish by passing the new
 * storage URL, its id and a list of server URLs to
 * ConfiguratorStorageHelper.ModifyStorageOnServers. MakeServerMain runs its steps in a fixed
 * order, calling this class's own DetachServer and SaveConfig along the way.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.ConfigProviding.Requests;
using Gardalor.Util;
using Configurator.Annotations;
using Localization.Strings;
using Utilities.Parallel;
using ConfigProvider = Gardalor.ConfigProviding.ConfigProvider;


namespace Configurator.ConfigStorage
{
	public class AdvancedConfigProvider : ConfigProvider
	{
		#region Fields

		/// <summary>
		/// Second sender, built with the same URL, credentials and timeout as the base. Every
		/// request this class sends itself goes through it, not through the base provider.
		/// </summary>
		private readonly ConfigProviderRequestSender _configProviderRequestSender;
		/// <summary>
		/// Shared by MakeCurrentServerMainFromBackup, MakeCurrentServerMain and TryFixServer.
		/// MakeServerMain and DetachServer write to the loggers on ConfigProviderUtils instead.
		/// </summary>
		private readonly IMcLogger _actionLogger = McLogManager.GetLogger("MultiServerActions");

		#endregion

		#region Constructors

		/// <summary>
		/// The default timeout of 60 * 1000 ms is 60 seconds. The helper senders created inside the
		/// methods below always use 60 seconds, whatever value was passed here.
		/// </summary>
		public AdvancedConfigProvider(string serverUrl, AuthInfo authInfo, int timeoutMs = 60 * 1000)
			: base(serverUrl, authInfo, timeoutMs)
		{
			_configProviderRequestSender = new ConfigProviderRequestSender(serverUrl, authInfo, timeoutMs);
		}

		#endregion

		#region Base providers

		public CommonConfig GetFullConfig()
		{
			return _configProviderRequestSender.GetFullConfig();
		}

		public CommonConfigInfo GetStorageConfigInfo()
		{
			return _configProviderRequestSender.GetStorageConfigInfo();
		}

		public ServerAttachmentStatus GetServerAttachmentStatus(Guid serverId)
		{
			return _configProviderRequestSender.ReceiveServerAttachmentStatus(serverId);
		}

		/// <summary>
		/// This provider's sender stands for the current system. Credentials for the attachable
		/// server are obtained only through the delegate.
		/// </summary>
		public void AttachSystemToCurrentSystem(string attachableServerUrl, Func<AuthInfo> getAttachableAuthInfo,
												  CommonConfig currentConfig, WaitDialogHelper waitDialogHelper = null)
		{
			ConfiguratorStorageHelper.AttachSystemToCurrentSystem(attachableServerUrl, getAttachableAuthInfo,
			                                                      _configProviderRequestSender, currentConfig,
			                                                      waitDialogHelper);
		}

		/// <summary>
		/// Any exception is logged and turned into false, so callers get a yes/no answer rather
		/// than an error.
		/// </summary>
		public bool CheckCurrentSystemOnLocalAddress(CommonConfig config)
		{
			try
			{
				ConfiguratorStorageHelper.CheckAndFixStorageLocalHost(_configProviderRequestSender.ServerUrl,
				                                                      _configProviderRequestSender.AuthInfo,
				                                                      true, config);
				return true;
			}
			catch (Exception ex)
			{
				McLogManager.LogError(ex, "Ошибка при проверки текущей системы на локальный адрес хранилища");
				return false;
			}
		}

		public void MakeServerMain(Guid serverId, CommonConfig config, bool useWaitDialogHelper = true)
		{
			// First throws if serverId is not in the passed config. Name and URL are read from
			// this object even if config is reloaded below.
			SecServer server = config.Servers.First(a => a.Id == serverId);

			WaitDialogHelper waitDialogHelper = null;
			if (useWaitDialogHelper)
				waitDialogHelper = new WaitDialogHelper(11, ConstantsText.Text9(server.Name));

			Stopwatch sw = Stopwatch.StartNew();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo("check revId fullConfig changed");
			waitDialogHelper?.StartLongOperation(ConstantsText.Text1);
			// The full config is reloaded only when the storage's revision differs. Example: the
			// passed RevId is 5 and the storage reports 6, so the server list and the final
			// SaveConfig use the fresh copy.
			if (_configProviderRequestSender.GetStorageConfigInfo().RevId != config.RevId)
				config = _configProviderRequestSender.GetFullConfig();
			sw.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"FINISH check revId fullConfig changed; time = {sw.ElapsedMilliseconds}");
			// The URL list is collected before the detach, so it still includes the server being
			// promoted.
			List<string> serversUrls = new List<string>();
			serversUrls.AddRange(config.Servers.Select(secServer => secServer.GetServerUrl()));
			sw = Stopwatch.StartNew();
			string newStorageUrl = server.GetServerUrl();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($" try get newStorageUrl from config: {newStorageUrl}");
			// The localhost check runs before any request that changes state, so a rejected URL
			// leaves the system as it was.
			if (UrlHelper.IsLocalHostUrl(newStorageUrl))
				throw new ConfigStorageException(
					string.Format(Strings.Configurator.ConfigStorage.NeedChangeLocalIp, newStorageUrl));
			// pastStorageUrl is the current storage's address. It is later attached as a system to
			// the promoted server.
			string pastStorageUrl = _configProviderRequestSender.GetStorageUrl(true);
			sw.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"currentStorageUrl: {pastStorageUrl}; time = {sw.ElapsedMilliseconds}");
			sw = Stopwatch.StartNew();
			// The id is discarded. The call only makes sure a server answers at newStorageUrl, and
			// throws ConfigStorageException if none does.
			TryGetServerId(newStorageUrl);
			sw.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"TryGetServerId: {newStorageUrl}; time = {sw.ElapsedMilliseconds}");
			waitDialogHelper?.StartLongOperation(ConstantsText.Text7);
			// oldRequestSender is built on newStorageUrl, so every later call on it reaches the
			// server being promoted.
			ConfigProviderRequestSender oldRequestSender = new ConfigProviderRequestSender(newStorageUrl,
																							AuthInfo,
																							60 * 1000);
			sw = Stopwatch.StartNew();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"start DetachServer: {serverId}");
			// This must run before the attach step. DetachServer throws when serverId is already
			// the storage, so promoting the current storage stops here before anything changes.
			DetachServer(serverId);
			sw.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"FINISH DetachServer; time = {sw.ElapsedMilliseconds}");
			waitDialogHelper?.StartLongOperation(ConstantsText.Text7);
			sw = Stopwatch.StartNew();
			ConfigProviderUtils.CheckServerWasDetachedFromSystem(oldRequestSender);
			sw.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"FINISH CheckServerWasDetachedFromSystem; time = {sw.ElapsedMilliseconds}");
			waitDialogHelper?.StartLongOperation(ConstantsText.Text8);

			sw = Stopwatch.StartNew();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"start AttachSystemToCurrentSystem. currentStorageUrl: {pastStorageUrl}, newRequestSender: {oldRequestSender.ServerUrl}");
			// This config is read from the promoted server after it was detached and is handed to
			// the attach step as that server's current config.
			CommonConfig configInOldServer = oldRequestSender.GetFullConfig();
			ConfiguratorStorageHelper.AttachSystemToCurrentSystem(pastStorageUrl, () => AuthInfo,
																  oldRequestSender, configInOldServer,
																  waitDialogHelper);
			sw.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"FINISH AttachSystemToCurrentSystem; time = {sw.ElapsedMilliseconds}");
			sw = Stopwatch.StartNew();
			// The super user credentials come from the config. throwError: false means failures on
			// individual servers are not passed on through this call.
			ConfiguratorStorageHelper.ModifyStorageOnServers(
				AuthInfo.CreateFromStrings(config.SuperUser, config.SuperPass),
				newStorageUrl, serverId, serversUrls,
				AuthInfo, $"MakeServerMain {oldRequestSender.ServerUrl}", throwError: false);
			sw.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"FINISH ModifyStorageOnServers; time = {sw.ElapsedMilliseconds}");
			string newServerName = ConstantsText.Text10(server.Name);
			waitDialogHelper?.StartLongOperation(newServerName);

			sw = Stopwatch.StartNew();
			// The config takes the revision reported by the promoted server before it is saved
			// through this provider's sender.
			config.RevId = oldRequestSender.GetStorageConfigInfo().RevId;
			sw.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"FINISH GetStorageConfigInfo; time = {sw.ElapsedMilliseconds}");
			sw = Stopwatch.StartNew();
			SaveConfig(config);
			sw.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"MakeServerMain. SaveConfig.RevId: {config.RevId}, time = {sw.ElapsedMilliseconds}");
		}

		/// <summary>
		/// The given URL is asked for its own storage URL, and that server's id is sent with it to
		/// this provider's server in the emergency request.
		/// </summary>
		public void MakeCurrentServerMainFromBackup(string storageUrl)
		{
			_actionLogger.LogInfo($"MakeCurrentServerMainFromBackup. storageUrl : {storageUrl}");
			var oldRequestSender = new ConfigProviderRequestSender(storageUrl,
																							AuthInfo,
																							60 * 1000);
			storageUrl = oldRequestSender.GetStorageUrl(true);
			var storageId = TryGetServerId(storageUrl);
			_configProviderRequestSender.EmergencyCreateStorage(storageUrl, storageId);
		}

		/// <summary>
		/// The method proceeds only when the URL is not localhost, CheckServersAreEqual passes for
		/// it and ServerUrl, and the storage is unreachable through this provider. A reachable
		/// storage raises ConfigProviderException.
		/// </summary>
		public void MakeCurrentServerMain(string externalCurrentServerUrl, bool useWaitDialogHelper = true)
		{
			WaitDialogHelper waitDialogHelper = null;
			if (useWaitDialogHelper)
			{
				waitDialogHelper = new WaitDialogHelper(5, string.Empty);
				waitDialogHelper.StartLongOperation(ConstantsText.Text2);
			}
			_actionLogger.LogInfo($"MakeCurrentServerMain (relocate storage). externalCurrentServerUrl : {externalCurrentServerUrl}");

			if (UrlHelper.IsLocalHostUrl(externalCurrentServerUrl))
				throw new ConfigProviderLocalHostException(Strings.ConfigStorage.Errors.ErrorChangeIpLocal);
			_actionLogger.LogInfo($"MakeCurrentServerMain. CheckServersAreEqual : {externalCurrentServerUrl} and {ServerUrl}");
			ConfigProviderUtils.CheckServersAreEqual(externalCurrentServerUrl, ServerUrl);

			if (ConfiguratorStorageHelper.IsStorageAvailable(_configProviderRequestSender))
				throw new ConfigProviderException(Strings.Configurator.ConfigStorage.SuccessMainServerIsOn);
			ConfigProviderRequestSender oldRequestSender = new ConfigProviderRequestSender(externalCurrentServerUrl,
																							AuthInfo, 60 * 1000);

			// The id of the server answering at the external URL becomes the new storage id.
			var storageId = TryGetServerId(externalCurrentServerUrl);

			_actionLogger.LogInfo($"MakeCurrentServerMain. new storageId : {storageId}");

			waitDialogHelper?.StartLongOperation(ConstantsText.Text9(externalCurrentServerUrl));
			oldRequestSender.EmergencyCreateStorage(externalCurrentServerUrl, storageId);
			waitDialogHelper?.StartLongOperation(ConstantsText.Text2);
			// The config comes from the newly created storage, and its super user credentials are
			// used for the modification below.
			CommonConfig commonConfig = oldRequestSender.GetFullConfig();
			AuthInfo config_AuthInfo = AuthInfo.CreateFromStrings(commonConfig.SuperUser, commonConfig.SuperPass);

			string logConfig = $"\nMakeCurrentServerMain, Get new FullConfig, \nSERVERS: ({oldRequestSender.ServerUrl}):";
			foreach (SecServer s in commonConfig.Servers)
			{
				var secServer = commonConfig.GetServer(s.Id);
				logConfig += $"\n\tid: {s.Id}, port: {secServer.Port}, serverUrl: {secServer.GetServerUrl()}, name: {secServer.Name}";
			}
			_actionLogger.LogInfo(logConfig);

			// First throws if the fetched config has no server with storageId. Because these edits
			// happen before the URL list is built, the list already carries the external address
			// for the new storage.
			commonConfig.Servers.First(a => a.Id == storageId).Ip = UrlHelper.GetHostFromUrl(externalCurrentServerUrl);
			commonConfig.Servers.First(a => a.Id == storageId).Port = externalCurrentServerUrl.GetPortFromUrl(8080);

			List<string> serversUrlList = new List<string>();
			serversUrlList.AddRange(commonConfig.Servers.Select(secServer => secServer.GetServerUrl()));
			waitDialogHelper?.StartLongOperation(ConstantsText.Text2);

			_actionLogger.LogInfo("MakeCurrentServerMain. ModifyStorageOnServers");

			ConfiguratorStorageHelper.ModifyStorageOnServers(config_AuthInfo, externalCurrentServerUrl,
															 storageId, serversUrlList, AuthInfo,
															 $"MakeCurrentServerMain {externalCurrentServerUrl}", throwError: false);
		}

		/// <summary>
		/// The correct storage must be reachable and must report fixedServerId as Attached.
		/// Otherwise ConfigProviderException is thrown before anything is modified.
		/// </summary>
		public void TryFixServer(Guid fixedServerId, string correctStorageUrl, CommonConfig config, bool throwExc = false)
		{
			_actionLogger.LogInfo($"TryFixServer. fixedServerId : {fixedServerId}, correctStorageUrl: {correctStorageUrl}");
			ConfigProviderRequestSender correctRequestSender = new ConfigProviderRequestSender(correctStorageUrl,
																								AuthInfo,
																								60 * 1000);
			if (!ConfiguratorStorageHelper.IsStorageAvailable(correctRequestSender))
				throw new ConfigProviderException(Strings.Configurator.ConfigStorage.EhkIsDisconnect);


			bool serverFound = correctRequestSender.ReceiveServerAttachmentStatus(fixedServerId) ==
				ServerAttachmentStatus.Attached;

			_actionLogger.LogInfo($"TryFixServer. serverFound : {serverFound}");

			if (!serverFound)
				throw new ConfigProviderException(Strings.Configurator.ConfigStorage.WrongNewServerUrl);

			// isStorageLost is true when no server's address, built from Ip and Port, matches the
			// correctStorageUrl string exactly. An empty server list also gives true.
			bool isStorageLost = config.Servers.All(
					server => server.Ip.GetUrl(server.Port) != correctStorageUrl);

			_actionLogger.LogInfo($"TryFixServer. isStorageLost : {isStorageLost}");

			Guid currentStorageId = correctRequestSender.GetStorageId();
			AuthInfo config_AuthInfo = AuthInfo.CreateFromStrings(config.SuperUser, config.SuperPass);

			// When the storage is lost, only the correct storage itself is told about the storage.
			// Otherwise only this provider's server is.
			string serverUrlToSpecifyStorage = isStorageLost ? correctStorageUrl : ServerUrl;

			_actionLogger.LogInfo($"TryFixServer. serverUrlToSpecifyStorage : {serverUrlToSpecifyStorage}");
			
			ConfiguratorStorageHelper.ModifyStorageOnServers(config_AuthInfo, correctStorageUrl, currentStorageId,
															 new List<string> { serverUrlToSpecifyStorage }, AuthInfo,
															 $"TryFixServer {ServerUrl}", throwError: throwExc);
			// A provider aimed at the correct storage, using the config's super user credentials,
			// records the storage's host for currentStorageId. If that storage still reports
			// currentStorageId as its storage id, SaveServerIp also runs its storage branch.
			if (isStorageLost)
			{
				_actionLogger.LogInfo($"TryFixServer. SaveServerIp. storageId : {currentStorageId}, newUrl: {correctStorageUrl}");
				AdvancedConfigProvider advancedConfigProvider = new AdvancedConfigProvider(correctStorageUrl, config_AuthInfo, 60 * 1000);
				WaitDialogHelper waitDialogHelper = new WaitDialogHelper(3, string.Empty);
				advancedConfigProvider.SaveServerIp(currentStorageId,
				                                    UrlHelper.GetHostFromUrl(correctStorageUrl),
				                                    config, waitDialogHelper);
			}
		}

		#endregion

		#region Config manipulate

		public CommonConfigInfo GetSingleServerCommonConfigInfo()
		{
			return _configProviderRequestSender.GetSingleServerCommonConfigInfo();
		}

		public void SaveConfig(CommonConfig commonConfig)
		{
			// A null config is rejected here, before any request is sent.
			if (commonConfig == null)
				throw new ConfigProviderNullableException(nameof(commonConfig));
			_configProviderRequestSender.SaveConfig(commonConfig);
		}

		public void SavePlan(byte[] imageArray, Guid planId)
		{
			_configProviderRequestSender.SavePlan(imageArray, planId);
		}
		#endregion

		#region Servers work

		/// <summary>
		/// The storage id is fetched on every call, and detaching the storage server itself is
		/// refused with ConfigProviderRemovingMainServerException.
		/// </summary>
		public void DetachServer(Guid serverId)
		{
			Stopwatch sw = Stopwatch.StartNew();
			ConfigProviderUtils.UnbindActionLogger.LogInfo("DetachServer start GetStorageId");
			if (_configProviderRequestSender.GetStorageId() == serverId)
				throw new ConfigProviderRemovingMainServerException(Strings.ConfigStorage.ConfigApi.ErrorRemoveMain);
			sw.Stop();
			ConfigProviderUtils.UnbindActionLogger.LogInfo($"DetachServer finish GetStorageId: {sw.ElapsedMilliseconds}");
			sw = Stopwatch.StartNew();
			ConfigProviderUtils.UnbindActionLogger.LogInfo("start DetachServer");
			_configProviderRequestSender.DetachServer(serverId);
			sw.Stop();
			ConfigProviderUtils.UnbindActionLogger.LogInfo($"finish DetachServer: {sw.ElapsedMilliseconds}");
		}

		/// <summary>
		/// Checks run in order: host syntax, then localhost, then presence in the config.
		/// Uri.CheckHostName returns Unknown for empty, null or malformed input such as "my host".
		/// </summary>
		public void SaveServerIp(Guid serverId, string newServerHostName, CommonConfig config, WaitDialogHelper waitDialogHelper = null)
		{
			waitDialogHelper?.StartLongOperation(ConstantsText.Text1);
			if (Uri.CheckHostName(newServerHostName) == UriHostNameType.Unknown)
				throw new ConfigProviderLocalHostException(Strings.ConfigStorage.Errors.ErrorChangeIp);
			if (UrlHelper.IsLocalHostUrl(newServerHostName))
				throw new ConfigProviderLocalHostException(Strings.ConfigStorage.Errors.ErrorChangeIpLocal);
			if (newServerHostName.Contains("localhost"))
				throw new ConfigProviderLocalHostException(Strings.ConfigStorage.Errors.ErrorChangeIpLocal);
			SecServer serverToChange = config.Servers.FirstOrDefault(a => a.Id == serverId);
			if (serverToChange == null)
				throw new ConfigProviderSaveConfigurationException(Strings.ConfigStorage.Errors.ServerMissingInConfigurationError);
			Guid mainServerId = _configProviderRequestSender.GetStorageId();
			// The new URL keeps the server's existing port. For the storage, the id check at the
			// new address runs before any change is sent.
			string serverUrl = newServerHostName.GetUrl(serverToChange.Port);
			bool isMainServer = mainServerId == serverId;
			if (isMainServer)
				ConfigProviderUtils.CheckServerIdOnAddress(serverUrl, mainServerId);

			string textForWaiting = ConstantsText.Text12(serverToChange.Name, newServerHostName);
			waitDialogHelper?.StartLongOperation(textForWaiting);
			_configProviderRequestSender.SaveServerIp(serverId, newServerHostName);
			// This runs only when the changed server is the storage. The config is not updated by
			// this method, so the URL list holds the servers' addresses as they were before the
			// change.
			if (isMainServer)
			{
				List<string> serversUrls = config.Servers.Select(secServer => secServer.GetServerUrl()).ToList();
				ConfiguratorStorageHelper.ModifyStorageOnServers(AuthInfo.CreateFromStrings(config.SuperUser, config.SuperPass),
											serverUrl, serverId, serversUrls, AuthInfo,
											$"SaveServerIp {ServerUrl}",
											throwError: false);
			}
		}

		/// <summary>
		/// Ports of zero or less are rejected. With more than one server, the storage's port cannot
		/// change. With a single server the storage id is never fetched, so its port may change.
		/// </summary>
		public void SaveServerPort(Guid changedServerId, int changedPort, CommonConfig config, bool useWaitDialogHelper = true)
		{
			WaitDialogHelper waitDialogHelper = null;
			if (useWaitDialogHelper)
			{
				waitDialogHelper = new WaitDialogHelper(3, string.Empty);
				waitDialogHelper.StartLongOperation(ConstantsText.Text1);
			}
			if (changedPort <= 0)
				throw new ConfigProviderWrongPortException(Strings.ConfigStorage.ConfigApi.ErrorPrtNegative);
			if (config.ServersCount > 1)
			{
				Guid mainServerId = _configProviderRequestSender.GetStorageId();
				if (changedServerId.Equals(mainServerId))
					throw new ConfigProviderStoragePortException(
						Strings.ConfigStorage.ConfigApi.ErrorChangeStoragePort);
			}
			string currentText =
						ConstantsText.Text11(
							config.Servers.First(a => a.Id == changedServerId).Name,
							changedPort);
			waitDialogHelper?.StartLongOperation(currentText);
			_configProviderRequestSender.SaveServerPort(changedServerId, changedPort);
		}

		public TimedServersConnectionsInfo GetTimedServersConnectionsInfo()
		{
			return _configProviderRequestSender.GetTimedServersConnectionsInfo();
		}

		public StorageStatus GetStorageStatus()
		{
			return _configProviderRequestSender.GetStorageStatus();
		}
		#endregion

		/// <summary>
		/// The response is cast to ServerInfo, which throws InvalidCastException for any other
		/// non-null type. A null response becomes ConfigStorageException naming the URL.
		/// </summary>
		private Guid TryGetServerId(string serverUrl)
		{
			ServerInfo serverInfo = (ServerInfo)ClientServer.SendRequest(new ServerInfoRequest(serverUrl));
			if (serverInfo == null)
				throw new ConfigStorageException(string.Format(Strings.Configurator.ConfigStorage.CantFindServer,
															   serverUrl));
			return serverInfo.ServerId;
		}
	}
}
