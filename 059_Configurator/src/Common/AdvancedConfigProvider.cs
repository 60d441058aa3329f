/*
 * Extends the base config provider with multi-server operations. It reads configuration and
 * storage info, attaches and detaches servers, hands the storage role to another server (planned
 * or emergency), repairs a server's storage reference, and changes server addresses. Most writes
 * follow one pattern: query the current storage through _configProviderRequestSender, gather
 * server URLs from a CommonConfig, then have
 * ConfiguratorStorageLocationModifier.ModifyStorageLocationOnServers point those servers at a
 * storage location. Long steps report progress through an IWaitDialog and are timed with Stopwatch
 * for the action loggers. The connection protocol is fixed at construction and reused to build
 * every peer server URL.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using Gardalor.ConfigProviding.Requests;
using Gardalor.Config;
using Gardalor.Diagnostics;
using Gardalor.Network;
using Gardalor.Util;

using Configurator.Common;
using Configurator.TabServers;

using Localization;
using Localization.Strings.Configurator;

using GUISDK;

namespace Configurator.Common
{
	/// <summary>
	/// Reads and queries mostly pass straight through to the request sender; write operations
	/// combine several sender calls with the storage-location modifier.
	/// </summary>
	internal class AdvancedConfigProvider : ConfigProvider, IAdvancedConfigProvider
	{
		/// <summary>
		/// Receives the info and exception entries of the recovery, repair and local-address paths;
		/// MakeServerMain and DetachServer log to ConfigProviderUtils loggers instead.
		/// </summary>
		private readonly IMcLogger _actionLogger = LogProvider.GetLogger("MultiServerActions");
		/// <summary>
		/// Taken from the local URL given at construction, so if that URL is https, every peer
		/// built via GetServerUrls or new ServerUrls is addressed over https as well.
		/// </summary>
		private readonly NetworkProtocol _serversConnectionProtocol;
		private readonly ConfigProviderRequestSender _configProviderRequestSender;

		public AdvancedConfigProvider(ServerUrls serverUrls, AuthInfo authInfo)
			: base(serverUrls, authInfo)
		{
			// All non-inherited requests go through this sender, which targets the same server and
			// credentials as the base provider.
			_configProviderRequestSender = new ConfigProviderRequestSender(serverUrls, authInfo);
			_serversConnectionProtocol = UrlHelper.GetNetworkProtocolFromUrl(serverUrls.LocalUrl);
		}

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
		/// Finds this server's own entry in currentConfig via GetServerId(ServerUrls) and attaches
		/// the other system with that entry's location as the storage location; the auth info is
		/// passed as a Func so the helper can fetch it when it needs it.
		/// </summary>
		public void AttachSystemToCurrentSystem(ServerUrls attachableServerUrls, Func<AuthInfo> getAttachableAuthInfo, 
			CommonConfig currentConfig, IWaitDialog waitDialog)
		{
			var currentStorageId = GetServerId(ServerUrls);
			var storageLocation = currentConfig.GetServer(currentStorageId).GetServerLocation();
			ConfiguratorStorageHelper.AttachSystemToCurrentSystem(attachableServerUrls, getAttachableAuthInfo, _configProviderRequestSender, 
				storageLocation, _serversConnectionProtocol, currentConfig, waitDialog);
		}

		/// <summary>
		/// Runs on the calling thread; any exception from the lookup or the check is logged and
		/// turned into false, so callers only ever see a bool.
		/// </summary>
		public bool TryFixStorageLocalAddressIfNeedAsync(CommonConfig config)
		{
			try
			{
				var action = Stopwatch.StartNew();
				var currentStorageId = GetServerId(ServerUrls);
				var storageLocation = config.GetServer(currentStorageId).GetServerLocation();
				
				ConfiguratorStorageChecker.CheckAndFixStorageLocalHost(_configProviderRequestSender, 
					storageLocation, _configProviderRequestSender.AuthInfo, true, config, _serversConnectionProtocol);
				
				action.Stop();
				ConfigProviderUtils.MergeActionLogger.LogInfo($@"CheckCurrentSystemOnLocalAddress; time = {action.ElapsedMilliseconds} ");
				
				return true;
			}
			catch (Exception ex)
			{
				_actionLogger.LogException(ex, "Error checking the current system on the local storage address");
				return false;
			}
		}

		/// <summary>
		/// Moves the storage role to serverId: verify the target, refresh a stale config, detach
		/// the target, confirm it is detached, attach the current system to it, repoint every
		/// server at its location, then save the config with the target's revision. A
		/// GardalorException from the final save is shown to the user instead of thrown; every
		/// other failure propagates, possibly after some steps have already run.
		/// </summary>
		public void MakeServerMain(Guid serverId, CommonConfig config, 
			IWaitDialog waitDialog, IUserInteractiveService userInteractiveService, 
			IServerOperationsExecutor serverOperationsExecutor)
		{
			// First throws if serverId is not in config. secServer stays bound to this original
			// object even if config is replaced below.
			var secServer = config.Servers.First(a => a.Id == serverId);

			var action = Stopwatch.StartNew();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo("check revId fullConfig changed");
			waitDialog.StartLongOperation(MultiServersOperationsStrings.CheckIntegrity);

			var externalServerInfoUrl = secServer.GetServerUrls(_serversConnectionProtocol);
			var externalServerInfo = serverOperationsExecutor.TryGetServerInfo(externalServerInfoUrl);
			if (externalServerInfo == null)
			{
				throw new ConfigStorageException(string.Format(Strings.Configurator.ConfigStorage.CantFindServer, externalServerInfoUrl));
			}
			// Any server reporting a ConfigurationProtocolVersion other than exactly 13 is refused
			// before anything is changed.
			if (externalServerInfo.ConfigurationProtocolVersion != 13)
			{
				throw new ConfigStorageException(string.Format(Strings.Configurator.ConfigStorage.ProductTypeDoesntMatchWhileMakeServermain, externalServerInfoUrl));
			}
			// If the storage's revision differs from the caller's copy, the whole config is
			// fetched again, so the URL list and the credentials used later come from the
			// storage's current state.
			if (_configProviderRequestSender.GetStorageConfigInfo().RevId != config.RevId)
			{
				config = _configProviderRequestSender.GetFullConfig();
			}
			action.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"FINISH check revId fullConfig changed; time = {action.ElapsedMilliseconds}");

			//собираем servers url, к которым нужно привязаться
			var allServersUrls = new List<ServerUrls>();
			// Built before the detach, so the list also contains the target server's own URLs and
			// the later storage-location update reaches it too.
			allServersUrls.AddRange(config.Servers.Select(server => server.GetServerUrls(_serversConnectionProtocol)));

			action = Stopwatch.StartNew();
			var newStorageInConfigurationUrl = secServer.GetServerUrls(_serversConnectionProtocol);
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($" try get newStorageUrl from config: {newStorageInConfigurationUrl}");
			// A loopback address for the target would be unreachable for the other servers, so the
			// operation stops here.
			if (newStorageInConfigurationUrl.IsLocalHost())
			{
				throw new ConfigStorageException(string.Format(Strings.Configurator.ConfigStorage.NeedChangeLocalIp, newStorageInConfigurationUrl));
			}
			
			// The current storage's URL, id and full config are captured before the detach; the
			// attach step below resolves the current storage's URLs from this snapshot.
			var currentStorageUrl = new ServerUrls(_configProviderRequestSender.GetStorageLocation(true), _serversConnectionProtocol);
			var currentStorageId = _configProviderRequestSender.GetStorageId();
			var cachedCurrentConfig = _configProviderRequestSender.GetFullConfig();
			action.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"currentStorageUrl: {currentStorageUrl}; time = {action.ElapsedMilliseconds}");

			action = Stopwatch.StartNew();
			var storageId = GetServerId(newStorageInConfigurationUrl);
			action.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"TryGetServerId: {newStorageInConfigurationUrl}; time = {action.ElapsedMilliseconds}");
			
			waitDialog.StartLongOperation(MultiServersOperationsStrings.PrepareServerForBeStorage);

			// Uses this provider's own AuthInfo against the target server.
			var newStorageRequestSender = new ConfigProviderRequestSender(newStorageInConfigurationUrl, AuthInfo);
			action = Stopwatch.StartNew();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"start DetachServer: {serverId}");
			// DetachServer throws if serverId is already the storage, so making the current
			// storage main again fails at this point.
			DetachServer(serverId, waitDialog);
			action.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"FINISH DetachServer; time = {action.ElapsedMilliseconds}");

			waitDialog.StartLongOperation(MultiServersOperationsStrings.PrepareServerForBeStorage);
			action = Stopwatch.StartNew();
			ConfigProviderUtils.CheckServerWasDetachedFromSystem(newStorageRequestSender);
			action.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"FINISH CheckServerWasDetachedFromSystem; time = {action.ElapsedMilliseconds}");

			waitDialog.StartLongOperation(MultiServersOperationsStrings.StartRelocateStorageServer);

			action = Stopwatch.StartNew();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"start AttachSystemToCurrentSystem. currentStorageUrl: {currentStorageUrl}, newRequestSender: {newStorageRequestSender.ServerUrls}");
			//проверяем доступность всех серверов в системе, доступность хранилища,
			//осуществляем привязку
			
			var fullConfigFromNewRequestSender = newStorageRequestSender.GetFullConfig();
			// The target's location, from the entry of the originally passed config, becomes the
			// storage location for the attach and for every server.
			var storageLocation = secServer.GetServerLocation();
			
			// The roles are reversed here: the current storage's URLs are the system being
			// attached, and the sender aimed at the target makes it the receiving side.
			ConfiguratorStorageHelper.AttachSystemToCurrentSystem(
				cachedCurrentConfig.GetServer(currentStorageId).GetServerUrls(_serversConnectionProtocol), 
				() => AuthInfo, //val is calculated inside getAttachableAuthInfo so it can be changed in AttachSystemToCurrentSystem
				newStorageRequestSender, 
				storageLocation, 
				_serversConnectionProtocol, 
				fullConfigFromNewRequestSender, 
				waitDialog);
			action.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"FINISH AttachSystemToCurrentSystem; time = {action.ElapsedMilliseconds}");

			// Uses super-user credentials from config together with the URL list collected before
			// the detach.
			action = Stopwatch.StartNew();
			//переносим внешнее хранилище на сервере, который пользователь назначил внешним
			ConfiguratorStorageLocationModifier.ModifyStorageLocationOnServers(
				AuthInfo.CreateFromStrings(config.SuperUser, config.SuperPass), storageLocation,
				secServer.Id, allServersUrls, AuthInfo,
				$"MakeServerMain {newStorageRequestSender.ServerUrls}");
			action.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($@"FINISH ModifyStorageOnServers; time = {action.ElapsedMilliseconds}");

			var message = MultiServersOperationsStrings.PreparingNewStorageServerForWork(secServer.Name);
			waitDialog.StartLongOperation(message);

			// SaveConfig below sends config stamped with the target's current revision rather than
			// the one read before the move.
			action = Stopwatch.StartNew();
			// Revision had changed because after makeServerMain config revId which cames from Storage is changed
			config.RevId = newStorageRequestSender.GetStorageConfigInfo().RevId;
			action.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($@"FINISH GetStorageConfigInfo; time = {action.ElapsedMilliseconds}");

			action = Stopwatch.StartNew();
			try
			{
				// SaveConfig goes through _configProviderRequestSender, i.e. the server this
				// provider was created for, not through newStorageRequestSender.
				SaveConfig(config);
			}
			catch (GardalorException ex)
			{
				// The method returns early here, so the final timing entry is written only on a
				// successful save.
				userInteractiveService.ShowInfo(ex.Message);
				return;
			}
			action.Stop();
			ConfigProviderUtils.MakeMainActionLogger.LogInfo($"MakeServerMain. SaveConfig.RevId: {config.RevId}, time = {action.ElapsedMilliseconds}");
		}

		/// <summary>
		/// The given URLs are replaced by the storage location that server reports. Its id is
		/// resolved at that location, and this provider's server is asked to emergency-create
		/// storage there.
		/// </summary>
		public void MakeCurrentServerMainFromBackup(ServerUrls serverUrls)
		{
			_actionLogger.LogInfo($"MakeCurrentServerMainFromBackup. storageUrl : {serverUrls}");

			serverUrls = new ServerUrls(new ConfigProviderRequestSender(serverUrls, AuthInfo).GetStorageLocation(true), _serversConnectionProtocol);
			var storageId = GetServerId(serverUrls);
			_configProviderRequestSender.EmergencyCreateStorage(serverUrls, storageId);
		}

		/// <summary>
		/// Emergency relocation, used only when the current storage cannot be reached. The given
		/// server creates the storage, its address fields are rewritten from externalServerUrls and
		/// saved, and all servers are then pointed at its location.
		/// </summary>
		public void MakeCurrentServerMain(ServerUrls externalServerUrls, IWaitDialog waitDialog)
		{
			waitDialog.StartLongOperation(MultiServersOperationsStrings.StartSystemRecovery);

			_actionLogger.LogInfo($@"MakeCurrentServerMain (relocate storage). externalCurrentServerUrl : {externalServerUrls}");

			if (externalServerUrls.IsLocalHost())
			{
				throw new ConfigProviderLocalHostException(Strings.ConfigStorage.Errors.ErrorChangeIpLocal);
			}

			_actionLogger.LogInfo($"MakeCurrentServerMain. CheckServersAreEqual : {externalServerUrls} and {ServerUrls}");
			// Compares the given URLs with this provider's own ServerUrls through
			// ConfigProviderUtils before anything is changed.
			ConfigProviderUtils.CheckServersAreEqual(externalServerUrls, ServerUrls);

			// A reachable storage means no recovery is needed, so the method refuses with a
			// message saying the main server is on.
			if (ConfiguratorStorageHelper.IsStorageAvailable(_configProviderRequestSender))
			{
				throw new ConfigProviderException(Strings.Configurator.ConfigStorage.SuccessMainServerIsOn);
			}

			// отправляем запрос указанному серверу, чтобы он стал выбранным хранилищем
			var newStorageRequestSender = new ConfigProviderRequestSender(externalServerUrls, AuthInfo);
			var storageId = GetServerId(externalServerUrls);
			
			_actionLogger.LogInfo($@"MakeCurrentServerMain. new storageId : {storageId}");

			waitDialog.StartLongOperation(MultiServersOperationsStrings.RelocatingStorageServer(externalServerUrls.ToString()));
			
			// The target itself receives the request, with its own URLs and id as the new storage.
			newStorageRequestSender.EmergencyCreateStorage(externalServerUrls, storageId);

			waitDialog.StartLongOperation(MultiServersOperationsStrings.StartSystemRecovery);

			// The config and super-user credentials are read from the new storage, so the rest of
			// the method works on its view of the system.
			var fullConfig = newStorageRequestSender.GetFullConfig();
			var superAuthInfo = AuthInfo.CreateFromStrings(fullConfig.SuperUser, fullConfig.SuperPass);
			var info = $"\nMakeCurrentServerMain, Get new FullConfig, \nSERVERS: ({newStorageRequestSender.ServerUrls}):";
			foreach (var server in fullConfig.Servers)
			{
				var secServer = fullConfig.GetServer(server.Id);
				info += $"\n\tid: {server.Id}, port: {secServer.Port}, serverUrl: {secServer.GetServerUrl(_serversConnectionProtocol)}, name: {secServer.Name}";
			}
			_actionLogger.LogInfo(info);

			// First throws if the new storage id is missing from its own config.
			var newStorageServer = fullConfig.Servers.First(a => a.Id == storageId);
			newStorageServer.ServerNetworkInfo.Ip = UrlHelper.GetHostFromUrl(externalServerUrls.LocalUrl);
			var protocol = UrlHelper.GetNetworkProtocolFromUrl(externalServerUrls.LocalUrl);
			var port = UrlHelper.GetPortFromUrl(externalServerUrls.LocalUrl, 8080);
			if (protocol == NetworkProtocol.Http)
			{
				newStorageServer.ServerNetworkInfo.Port = port;
			}
			else
			{
				newStorageServer.ServerNetworkInfo.SslPort = port;
			}

			// External address fields are only rewritten when an external URL was supplied;
			// otherwise they keep the values from the fetched config.
			if (!string.IsNullOrEmpty(externalServerUrls.ExternalUrl))
			{
				newStorageServer.ServerNetworkInfo.ExternalIp = UrlHelper.GetHostFromUrl(externalServerUrls.ExternalUrl);
				var externalProtocol = UrlHelper.GetNetworkProtocolFromUrl(externalServerUrls.ExternalUrl);
				var externalPort = UrlHelper.GetPortFromUrl(externalServerUrls.ExternalUrl, 8080);
				if (externalProtocol == NetworkProtocol.Http)
				{
					newStorageServer.ServerNetworkInfo.ExternalPort = externalPort;
				}
				else
				{
					newStorageServer.ServerNetworkInfo.ExternalSslPort = externalPort;
				}
			}

			// Save configuration with new addresses
			SaveConfig(fullConfig);

			// Built after the rewrite, so servers are pointed at the corrected address, not the
			// one stored before.
			var newStorageLocation = newStorageServer.GetServerLocation();

			// List of all servers
			var allServersUrls = new List<ServerUrls>();
			allServersUrls.AddRange(fullConfig.Servers.Select(secServer => secServer.GetServerUrls(_serversConnectionProtocol)));

			waitDialog.StartLongOperation(MultiServersOperationsStrings.StartSystemRecovery);

			_actionLogger.LogInfo($"MakeCurrentServerMain. ModifyStorageOnServers");
			ConfiguratorStorageLocationModifier.ModifyStorageLocationOnServers(superAuthInfo, newStorageLocation,
				storageId, allServersUrls, AuthInfo,
				$"MakeCurrentServerMain {externalServerUrls}");
		}

		/// <summary>
		/// Repoints a server at the storage found at correctStorageUrls. The storage must be
		/// reachable unless isRestoreStorage is set, and serverId must be Attached there. When none
		/// of config's servers match the given URLs, the storage's network info is also rewritten
		/// on the storage itself.
		/// </summary>
		public void TryFixServer(Guid fixedServerId, ServerUrls correctStorageUrls, CommonConfig config, IWaitDialog waitDialog, bool isRestoreStorage = false)
		{
			_actionLogger.LogInfo($"TryFixServer. fixedServerId : {fixedServerId}, correctStorageUrl: {correctStorageUrls}");

			var currentStorageRequestSender = new ConfigProviderRequestSender(correctStorageUrls, AuthInfo);

			if (!ConfiguratorStorageHelper.IsStorageAvailable(currentStorageRequestSender) && !isRestoreStorage)
			{
				throw new ConfigProviderException(Strings.Configurator.ConfigStorage.EhkIsDisconnect);
			}

			bool serverFound = currentStorageRequestSender.ReceiveServerAttachmentStatus(fixedServerId) == ServerAttachmentStatus.Attached;
			_actionLogger.LogInfo($@"TryFixServer. serverFound : {serverFound}");

			if (!serverFound)
			{
				throw new ConfigProviderException(Strings.Configurator.ConfigStorage.WrongNewServerUrl);
			}

			bool isStorageLost = config.Servers.All(server => !server.GetServerUrls(NetworkProtocol.Http).Equals(correctStorageUrls) && !server.GetServerUrls(NetworkProtocol.Https).Equals(correctStorageUrls));
			_actionLogger.LogInfo($"TryFixServer. isStorageLost : {isStorageLost}");

			var newStorageId = currentStorageRequestSender.GetStorageId();
			var superAuthInfo = AuthInfo.CreateFromStrings(config.SuperUser, config.SuperPass);

			// A lost storage is told about its own location directly; otherwise the server this
			// provider talks to is updated.
			var serverUrlToSpecifyStorage = isStorageLost ? correctStorageUrls : ServerUrls;
			_actionLogger.LogInfo($"TryFixServer. serverUrlToSpecifyStorage : {serverUrlToSpecifyStorage}");

			var externalStorageLocation = currentStorageRequestSender.GetStorageLocation(true);
			// Only the in-memory config entry is changed here; First throws if the storage id is
			// not in config.
			var serverToChangeIp = config.Servers.First(a => a.Id == newStorageId);
			serverToChangeIp.ServerNetworkInfo.Ip = UrlHelper.GetHostFromUrl(correctStorageUrls.LocalUrl);
			if (!string.IsNullOrEmpty(correctStorageUrls.ExternalUrl))
			{
				serverToChangeIp.ServerNetworkInfo.ExternalIp = UrlHelper.GetHostFromUrl(correctStorageUrls.ExternalUrl);
			}
			ConfiguratorStorageLocationModifier.ModifyStorageLocationOnServers(superAuthInfo, externalStorageLocation,
				newStorageId, new List<ServerUrls> { serverUrlToSpecifyStorage }, 
				AuthInfo, $"TryFixServer {ServerUrls}");

			if (isStorageLost)
			{
				var serverIp = serverToChangeIp.ServerNetworkInfo;
				_actionLogger.LogInfo($"TryFixServer. SaveServerIp. storageId : {newStorageId}, newUrls: {correctStorageUrls}");

				// A second provider aimed at the correct storage, using super-user credentials,
				// runs the full SaveServerNetworkInfo path (checks, save, possible broadcast)
				// against that server.
				var url = new AdvancedConfigProvider(correctStorageUrls, superAuthInfo);
				url.SaveServerNetworkInfo(newStorageId, serverIp, config, waitDialog);
			}
		}

		public CommonConfigInfo GetSingleServerCommonConfigInfo()
		{
			return _configProviderRequestSender.GetSingleServerCommonConfigInfo();
		}

		/// <summary>
		/// Integrity is checked, and fixed where possible, before sending; any failure is logged
		/// and rethrown as GardalorException, which MakeServerMain catches.
		/// </summary>
		public void SaveConfig(CommonConfig commonConfig)
		{
			// Null is rejected before the integrity check, so no request is sent.
			if (commonConfig == null)
			{
				throw new ConfigProviderNullableException(nameof(commonConfig));
			}

			try
			{
				commonConfig.CheckConfigIntegrityAndFixIfCan();
			}
			catch (Exception ex)
			{
				CommonConfig.CommonConfigLogger.LogException(ex, "Configuration configuration violation.");

				throw new GardalorException(Strings.Configurator.CommonConfigEditor.CheckingConfigIntegrityError, ex);
			}

			_configProviderRequestSender.SaveConfig(commonConfig);
		}

		public List<Guid> GetNonExistedPlans(List<Guid> plansIds)
		{
			return _configProviderRequestSender.GetNonExistedPlans(plansIds);
		}

		public void SavePlan(byte[] imageArray, Guid planId)
		{
			_configProviderRequestSender.SavePlan(imageArray, planId);
		}

		/// <summary>
		/// Refuses to detach the current storage; that check costs one request before the wait
		/// dialog is updated.
		/// </summary>
		public void DetachServer(Guid serverId, IWaitDialog waitDialog)
		{
			var action = Stopwatch.StartNew();
			ConfigProviderUtils.UnbindActionLogger.LogInfo($"DetachServer start GetStorageId");
			if (_configProviderRequestSender.GetStorageId() == serverId)
			{
				throw new ConfigProviderRemovingMainServerException(Strings.ConfigStorage.ConfigApi.ErrorRemoveMain);
			}
			action.Stop();
			ConfigProviderUtils.UnbindActionLogger.LogInfo($"DetachServer finish GetStorageId: {action.ElapsedMilliseconds}");

			waitDialog.StartLongOperation(MultiServersOperationsStrings.DetachingServer);
			action = Stopwatch.StartNew();
			ConfigProviderUtils.UnbindActionLogger.LogInfo("start DetachServer");
			_configProviderRequestSender.DetachServer(serverId);
			action.Stop();
			ConfigProviderUtils.UnbindActionLogger.LogInfo($"finish DetachServer: {action.ElapsedMilliseconds}");
		}

		/// <summary>
		/// Validates the new addresses and ports, applies extra checks when serverId is the
		/// storage, saves the info on this provider's server, and then repoints the other servers
		/// if the storage moved.
		/// </summary>
		public void SaveServerNetworkInfo(Guid serverId, ServerNetworkInfo newServerNetworkInfo, CommonConfig config, IWaitDialog waitDialog)
		{
			waitDialog.StartLongOperation(MultiServersOperationsStrings.CheckIntegrity);

			CheckParamsToChangeServerIp(serverId, newServerNetworkInfo.Ip, config);

			var isPublic = newServerNetworkInfo.UseExternalAddress;
			if (isPublic)
			{
				CheckParamsToChangeServerIp(serverId, newServerNetworkInfo.ExternalIp, config);
			}

			// Both local ports must be positive whatever protocol is in use; for example, Port 80
			// with SslPort 0 is rejected.
			if (newServerNetworkInfo.Port <= 0 || newServerNetworkInfo.SslPort <= 0)
			{
				throw new ConfigProviderWrongPortException(Strings.ConfigStorage.ConfigApi.ErrorPrtNegative);
			}

			// External ports are only checked when UseExternalAddress is set.
			if ((newServerNetworkInfo.ExternalPort <= 0 || newServerNetworkInfo.ExternalSslPort <= 0) && isPublic)
			{
				throw new ConfigProviderWrongPortException(Strings.ConfigStorage.ConfigApi.ErrorPrtNegative);
			}

			var newStorageLocation = new ServerLocation(newServerNetworkInfo);
			var newServerUrls = new ServerUrls(newStorageLocation, _serversConnectionProtocol);

			var currentStorageId = _configProviderRequestSender.GetStorageId();
			var changedServer = config.Servers.First(a => a.Id == serverId);
			var isStorage = currentStorageId == serverId;
			if (isStorage)
			{
				var currentServerNetworkInfo = changedServer.ServerNetworkInfo;
				// With more than one server the storage's ports must stay the same; with a single
				// server they may change.
				if (config.ServersCount > 1 && (currentServerNetworkInfo.Port != newServerNetworkInfo.Port ||
				                                currentServerNetworkInfo.SslPort != newServerNetworkInfo.SslPort))
				{
					throw new ConfigProviderStoragePortException(Strings.ConfigStorage.ConfigApi.ErrorChangeStoragePort);
				}
				
				var useExternalConnection = currentServerNetworkInfo.UseExternalAddress;
				// The port comes from the current info, not the new one. This makes no difference
				// in the multi-server case, since the check above forces them equal.
				var port = _serversConnectionProtocol == NetworkProtocol.Http ? currentServerNetworkInfo.Port : currentServerNetworkInfo.SslPort;
				var localNewAddress = UrlHelper.CreateUrl(newServerNetworkInfo.Ip, port, _serversConnectionProtocol);
				ServerUrls storageInConfigurationUrl;
				// if new server does not have external address
				if (!isPublic)
				{
					storageInConfigurationUrl = new ServerUrls(localNewAddress);
				}
				else
				{
					if (useExternalConnection)
					{
						if (config.ServersCount > 1 && (currentServerNetworkInfo.ExternalPort != newServerNetworkInfo.ExternalPort ||
														currentServerNetworkInfo.ExternalSslPort != newServerNetworkInfo.ExternalSslPort))
						{
							throw new ConfigProviderStoragePortException(Strings.ConfigStorage.ConfigApi.ErrorChangeStoragePort);
						}
					}
					
					// If either current external port is 0, the new info's external ports are
					// used; otherwise the current ones are kept. For example, current ExternalPort
					// 0 with new ExternalPort 8443 gives 8443 for Http.
					var newServerInfo = currentServerNetworkInfo.ExternalPort == 0 || currentServerNetworkInfo.ExternalSslPort == 0 ?
						newServerNetworkInfo : currentServerNetworkInfo;
					var externalPort = _serversConnectionProtocol == NetworkProtocol.Http ? newServerInfo.ExternalPort : newServerInfo.ExternalSslPort;
					var publicNewAddress = UrlHelper.CreateUrl(newServerNetworkInfo.ExternalIp, externalPort, _serversConnectionProtocol);
					storageInConfigurationUrl = new ServerUrls(localNewAddress, publicNewAddress);
				}

				// Runs before anything is saved, so a failing check leaves the server's stored
				// info unchanged.
				ConfigProviderUtils.CheckServerIdOnAddress(storageInConfigurationUrl, currentStorageId);
			}

			var message = MultiServersOperationsStrings.SetServerIp(changedServer.Name, newServerUrls.LocalUrl);

			waitDialog.StartLongOperation(message);

			_configProviderRequestSender.SaveServerNetworkInfo(serverId, newServerNetworkInfo);

			ModifyStorageOnServersIfNeeded(serverId, config, newStorageLocation, isStorage, currentStorageId);
		}

		/// <summary>
		/// Acts only when the storage itself changed address. Every server except the storage's old
		/// entry is listed, and the storage is added under its new URLs so it is reached at its new
		/// address.
		/// </summary>
		private void ModifyStorageOnServersIfNeeded(Guid serverId, CommonConfig config, ServerLocation newServerLocation, bool isStorage, Guid storageId)
		{
			if (!isStorage)
			{
				return;
			}
			var allServersUrls = new List<ServerUrls>();
			foreach (var secServer in config.Servers)
			{
				if (secServer.Id != storageId)
				{
					allServersUrls.Add(secServer.GetServerUrls(_serversConnectionProtocol));
				}
			}
			var newServerUrls = new ServerUrls(newServerLocation, _serversConnectionProtocol);
			allServersUrls.Add(newServerUrls);

			ConfiguratorStorageLocationModifier.ModifyStorageLocationOnServers(AuthInfo.CreateFromStrings(config.SuperUser, config.SuperPass),
				newServerLocation, serverId, allServersUrls, AuthInfo, $"SaveServerIp {ServerUrls}");
		}

		public TimedServersConnectionsInfo GetTimedServersConnectionsInfo()
		{
			return _configProviderRequestSender.GetTimedServersConnectionsInfo();
		}

		public StorageStatus GetStorageStatus()
		{
			return _configProviderRequestSender.GetStorageStatus();
		}
		
		/// <summary>
		/// Checks run in order: hostname syntax (Uri.CheckHostName gives Unknown for null or empty
		/// input), loopback, a case-sensitive "localhost" substring (so "localhost.lan" fails too),
		/// and finally the server's presence in config.
		/// </summary>
		private void CheckParamsToChangeServerIp(Guid serverId, string newServerHostName, CommonConfig config)
		{
			if (Uri.CheckHostName(newServerHostName) == UriHostNameType.Unknown)
			{
				throw new ConfigProviderLocalHostException(Strings.ConfigStorage.Errors.ErrorChangeIp);
			}

			if (newServerHostName.IsLocalHost())
			{
				throw new ConfigProviderLocalHostException(Strings.ConfigStorage.Errors.ErrorChangeIpLocal);
			}
			if (newServerHostName.Contains("localhost"))
			{
				throw new ConfigProviderLocalHostException(Strings.ConfigStorage.Errors.ErrorChangeIpLocal);
			}

			if (config.Servers.FirstOrDefault(a => a.Id == serverId) == null)
			{
				throw new ConfigProviderSaveConfigurationException(Strings.ConfigStorage.Errors.ServerMissingInConfigurationError);
			}
		}

		/// <summary>
		/// These explicit interface members forward to the inherited GetStorageId and
		/// GetStorageLocation.
		/// </summary>
		Guid IAdvancedConfigProvider.GetStorageId()
		{
			return GetStorageId();
		}

		ServerLocation IAdvancedConfigProvider.GetStorageLocation(bool logOriginalException)
		{
			return GetStorageLocation(logOriginalException);
		}
	}
}
