/*
 * Reads a server's storage status and merges another system into the current one.
 * AttachSystemToCurrentSystem checks the current storage first, then asks for the attachable
 * server's credentials, then hands off to BindSystem. BindSystem runs a fixed order: fetch the
 * attachable configuration, require admin rights, check both storages, check the server licence
 * and channel ids, send the configuration to the current storage, copy the videowall and plans,
 * deactivate the attachable storage, and finally rewrite the storage location on the servers. All
 * steps report progress through the shared wait dialog and log their timing to MergeActionLogger.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using Gardalor.ConfigProviding.Requests;
using Gardalor.Network;
using Gardalor.Util;
using Gardalor.Config;
using Localization.Strings.Configurator;

namespace Configurator.Common
{
	using ConfigStorage = Localization.Strings.Configurator.ConfigStorage;

	/// <summary>
	/// Хелпер для работы с хранилищем для ДРС конфигуратора.
	/// </summary>
	static class ConfiguratorStorageHelper
	{
		#region Public static functions

		/// <summary>
		/// Возвращает статус хранилища.
		/// </summary>
		/// <param name="configProvider">Поставщик конфигурации.</param>
		public static StorageStatus GetStorageStatus(AdvancedConfigProvider configProvider)
		{
			// NonActive is the fallback result: any exception from the provider is swallowed and
			// yields NonActive rather than propagating.
			var result = StorageStatus.NonActive;
			try
			{
				result = configProvider.GetStorageStatus();
			}
			catch (Exception) { }
			return result;
		}

		/// <summary>
		/// Привязать текущую систему к хранилищу подключаемой системы.
		/// </summary>
		/// <param name="attachableServerUrls">Адреса подключаемого сервера.</param>
		/// <param name="getAttachableAuthInfo">Функция получения AutgInfo подключаемого сервера.</param>
		/// <param name="currentRequestSender">Куда вливать данные.</param>
		/// <param name="currentStorageLocation">Текущее хранилище.</param>
		/// <param name="connectionProtocol">Протокол подключения.</param>
		/// <param name="currentMainConfig">Текущая конфигурация, к которой нужно подключиться.</param>
		/// <exception cref="ApplicationException">Либо системы совпадают (нет смысла их соединять), либо обе системы имеют хранилища, которые отличаются (их соединять нельзя).</exception>
		/// <exception cref="ConfigProviderConnectionException">Случилась непоправимая ошибка при подключении к серверу. Конфиденциальность подключения не нарушалась.</exception>
		/// <exception cref="ConfigProviderException">Случилась непоправимая ошибка при процессе специальной подготовки серверов к подключению. Конфиденциальность подключения не нарушалась.</exception>
		/// <exception cref="UnauthorizedAccessException">Отказано в доступе: проверьте правильность логина и пароля, а также правильность IP-адреса сервера. Конфиденциальность подключения не нарушалась.</exception>
		/// <exception cref="DesKeyDeviationException">Ключ наблюдения изменился. Восстановление конфигурации невозможно. Конфиденциальность подключения не нарушалась.</exception>
		/// <exception cref="ConfigProviderNoRigthsToConfigureException">У учетной записи недостаточно прав. Конфиденциальность подключения не нарушалась.</exception>
		/// <exception cref="ConfigProviderWrongLicenseException">Указанный лицензионный ключ не соответствует текущему.</exception>
		/// <exception cref="Gardalor.ClientServer.ClientLib.ServerConnectionException">Подключаемый сервер недоступен</exception>
		/// <exception cref="ConfigProviderConnectionException">Не удалось подключиться к подключаемому серверу.</exception>
		public static void AttachSystemToCurrentSystem(ServerUrls attachableServerUrls, Func<AuthInfo> getAttachableAuthInfo, ConfigProviderRequestSender currentRequestSender,
			ServerLocation currentStorageLocation, NetworkProtocol connectionProtocol, CommonConfig currentMainConfig, IWaitDialog waitDialog)
		{
			ConfigProviderUtils.MergeActionLogger.LogInfo($"AttachSystemTocurrentsystem - Merge 2 Northern Systems, " +
			                                             $"Server: {attachableServerUrls} To server: {currentRequestSender.ServerUrls}");

			// Progress is reported by passing a stage string to the wait dialog before each step;
			// the same CheckIntegrity text is reused for several stages.
			waitDialog.StartLongOperation(MultiServersOperationsStrings.CheckIntegrity);
			// The stopwatch is restarted for every step, so each log line reports only that step's
			// duration in milliseconds.
			var sw = Stopwatch.StartNew();
			// The current system is checked with the current sender's own AuthInfo and true as the
			// fourth argument; BindSystem later passes false when it checks the attachable side.
			ConfiguratorStorageChecker.CheckAndFixStorageLocalHost(
				currentRequestSender,
				currentStorageLocation,
				currentRequestSender.AuthInfo,
				true,
				currentMainConfig,
				connectionProtocol);
			sw.Stop();
			ConfigProviderUtils.MergeActionLogger.LogInfo($"CheckAndFixStorageLocalHost - success; time = {sw.ElapsedMilliseconds}");
			sw = Stopwatch.StartNew();

			// This check runs before credentials for the attachable server are requested, so an
			// exception here ends the attach without calling getAttachableAuthInfo.
			ConfiguratorStorageChecker.CheckBeforeBindingSystem(attachableServerUrls, currentRequestSender, currentMainConfig);
			sw.Stop();
			ConfigProviderUtils.MergeActionLogger.LogInfo($"CheckBeforeBindingSystem - success; time = {sw.ElapsedMilliseconds}");

			waitDialog.StartLongOperation(MultiServersOperationsStrings.GetAuthData);
			// The dialog is hidden while the callback runs and shown again after it returns; if
			// the callback throws, ReShow is not reached.
			waitDialog.Hide();
			var attachableAuthInfo = getAttachableAuthInfo();
			waitDialog.ReShow();

			// The success line is logged only if BindSystem returns without an exception.
			BindSystem(attachableAuthInfo, attachableServerUrls, 
				currentRequestSender, currentMainConfig, waitDialog);
			ConfigProviderUtils.MergeActionLogger.LogInfo("AttachSystemToCurrentSystem - success");
		}

		#endregion Public static functions

		#region Private static functions

		/// <summary>
		/// Pairs each channel of the first sequence with the first channel of the second sequence
		/// that has the same Id, keyed by the first one. For example, ids {A, B} against {B, C}
		/// give the single pair B to B. The cost is one scan of the second sequence per first
		/// channel.
		/// </summary>
		private static Dictionary<SecChannel, SecChannel> FindChannelsWithSameIds(
			IEnumerable<SecChannel> firstChannels, IEnumerable<SecChannel> secondChannels)
		{
			var result = new Dictionary<SecChannel, SecChannel>();

			// If either side is empty, no collision is possible, so the empty dictionary is
			// returned without scanning.
			if (!firstChannels.Any() || !secondChannels.Any())
				return result;

			foreach (var channel in firstChannels)
			{
				var firstAtSecond = secondChannels.FirstOrDefault(cam => cam.Id == channel.Id);
				if (firstAtSecond != null)
					result.Add(channel, firstAtSecond);
			}
			return result;
		}

		/// <summary> Функция, объединяющая две системы. Мы её вызываем на настраиваемом сервере, но стучимся ко всем серверам.</summary>
		/// <param name="attachableServerUrls">Адрес подключаемого сервера.</param>
		/// <param name="currentRequestSender">Данные текущего настраиваемого сервера.</param>
		/// <param name="attachableAuthInfo">Пароль подключаемого сервера.</param>
		/// <param name="currentConfig">Конфигурации текущего сервера.</param>
		/// <exception cref="ConfigProviderException">Что-то пошло не так. Конфигурация не была затронута.</exception>
		private static void BindSystem(AuthInfo attachableAuthInfo, ServerUrls attachableServerUrls,
								ConfigProviderRequestSender currentRequestSender, CommonConfig currentConfig, IWaitDialog waitDialog)
		{
			ConfigProviderUtils.MergeActionLogger.LogInfo($"attachableServerUrls: {attachableServerUrls}, " +
				$"attachableAuthInfo.Name: {attachableAuthInfo.UserName}, currentServerUrls: {currentRequestSender.ServerUrls}");
			// This sender uses the credentials the user just supplied. It is replaced further down
			// by one that uses the attached configuration's super-user.
			var attachableConfigProviderRequestSender = new ConfigProviderRequestSender(attachableServerUrls, attachableAuthInfo);

			waitDialog.StartLongOperation(MultiServersOperationsStrings.CheckIntegrity);
			var sw = Stopwatch.StartNew();
			// attachedServerId is read from the current sender and is passed on at the end to
			// ModifyStorageLocationOnServers.
			var attachedServerId = currentRequestSender.GetStorageId();
			// The current storage location is later combined with the attachable protocol to
			// address the storage that receives the attached configuration.
			var currentStorageLocation = currentRequestSender.GetStorageLocation(true);

			sw.Stop();
			ConfigProviderUtils.MergeActionLogger.LogInfo($"GetStorageId & GetStorageUrl time = {sw.ElapsedMilliseconds}");
			sw = Stopwatch.StartNew();

			// The attachable system's full configuration supplies the admin check, the storage
			// location, the server list, the channels, the plans and the super-user credentials
			// used below.
			var attachedFullConfig = attachableConfigProviderRequestSender.GetFullConfig();
			sw.Stop();
			ConfigProviderUtils.MergeActionLogger.LogInfo($"GetFullConfig from {attachableConfigProviderRequestSender.ServerUrls} time = {sw.ElapsedMilliseconds}");

			// The supplied user must belong to an admin group in the attachable system's own
			// configuration; otherwise the merge stops before anything is changed.
			if (!attachedFullConfig.FindUserByAuthInfo(attachableAuthInfo).Group.IsAdmin)
			{
				ConfigProviderUtils.MergeActionLogger.LogError("Attachable authInfo haven't admin rights");
				throw new ConfigProviderNoRigthsToConfigureException(Localization.Strings.Configurator
					.ConfiguratorMain.UserHasNoRights);
			}

			waitDialog.StartLongOperation(MultiServersOperationsStrings.CheckIntegrity);
			sw = Stopwatch.StartNew();
			// The protocol is taken from the attachable server's local URL and is used for every
			// server URL built from here on, including the current storage's URL.
			var connectionProtocol = UrlHelper.GetNetworkProtocolFromUrl(attachableServerUrls.LocalUrl);
			var attachableStorageId = attachableConfigProviderRequestSender.GetServerId(attachableServerUrls);
			// The attachable storage location is looked up in the attached configuration by the
			// server id that the attachable server reports for its own URLs.
			var attachableStorageLocation = attachedFullConfig.GetServer(attachableStorageId).GetServerLocation();

			ConfiguratorStorageChecker.CheckAndFixStorageLocalHost(attachableConfigProviderRequestSender,
				attachableStorageLocation,
				attachableAuthInfo,
				false,
				attachedFullConfig,
				connectionProtocol);
			sw.Stop();
			ConfigProviderUtils.MergeActionLogger.LogInfo($"CheckAndFixStorageLocalHost for attachableServerUrls = {attachableServerUrls}; time = {sw.ElapsedMilliseconds}");
			sw = Stopwatch.StartNew();

			// Both storages must be active. IsStorageAvailable turns a ConfigProviderException
			// into false, so a failed query also ends the merge here with OneOfTwoIsDisconnect.
			var currentStatus = IsStorageAvailable(currentRequestSender);
			var attachedStatus = IsStorageAvailable(attachableConfigProviderRequestSender);
			sw.Stop();
			ConfigProviderUtils.MergeActionLogger.LogInfo($"IsStorageAvailable; time = {sw.ElapsedMilliseconds}");

			if (!currentStatus || !attachedStatus)
			{
				SysLogManager.Warning($"Status 1 Server ({currentRequestSender.ServerUrls}): {currentStatus}, status 2 servers ({attachableConfigProviderRequestSender.ServerUrls}): {attachedStatus}");
				throw new ConfigProviderException(ConfigStorage.OneOfTwoIsDisconnect);
			}

			sw = Stopwatch.StartNew();
			// A null answer means the attachable server could not be found, and the error message
			// includes its URLs.
			var attachedServerInfo 
				= (ServerInfo)ArchiveConnection.ExecuteRequest(
					new ServerInfoRequest(attachableServerUrls));
			sw.Stop();
			ConfigProviderUtils.MergeActionLogger.LogInfo($"ServerInfoRequest for {attachableServerUrls}; time = {sw.ElapsedMilliseconds}");

			if (attachedServerInfo == null)
			{
				throw new ConfigProviderException(string.Format(ConfigStorage.CantFindServer, attachableServerUrls));
			}

			// The list holds one URL for each server in the attached configuration. Its count
			// feeds the licence check, and the list itself goes to ModifyStorageLocationOnServers.
			List<ServerUrls> newServersIps = new List<ServerUrls>();
			newServersIps.AddRange(attachedFullConfig.Servers.Select(secServer => secServer.GetServerUrls(connectionProtocol)));

			// Проверяем количество серверов.
			var maxServersCount = currentConfig.Servers.First().LicParams.MaxServers;

			waitDialog.StartLongOperation(MultiServersOperationsStrings.CheckIntegrity);
			ConfigProviderUtils.MergeActionLogger.LogInfo($"addedServersCount: {newServersIps.Count}, currentServersCount: {currentConfig.ServersCount}");
			// The limit comes from the licence of the first server in the current configuration.
			// Example: with MaxServers 4 and 2 current servers, 3 attached servers give 5, which
			// is rejected, while 2 attached servers give 4, which is allowed.
			if (maxServersCount < newServersIps.Count + currentConfig.ServersCount)
				throw new ConfigProviderException(ConfigStorage.WrongLicense);

			waitDialog.StartLongOperation(MultiServersOperationsStrings.GetSystemIntegrityInfo);
			// The attached channels are the keys and the current channels are the values, so each
			// line of the message reads as the attached name, And, then the current name.
			var channelsWithSameId = FindChannelsWithSameIds(attachedFullConfig.ChannelsConfig.SecChannels,
				currentConfig.ChannelsConfig.SecChannels);
			if (channelsWithSameId.Any())
			{
				ConfigProviderUtils.MergeActionLogger.LogError("Found cameras with same id");
				var errorMessage = ConfigStorage.FoundChannelsWithSameIds + ": ";
				foreach (var badPair in channelsWithSameId)
				{
					errorMessage += Environment.NewLine + badPair.Key.Name + " " + ConfigStorage.And + " " + badPair.Value.Name;
				}
				throw new ConfigProviderException(errorMessage);
			}

			ConfigProviderUtils.MergeActionLogger.LogInfo($"MergeSystems: {attachableServerUrls} to {currentStorageLocation.GetServerUrl(connectionProtocol)}, " +
				"attachedAuthInfo.Name: " + attachableAuthInfo.UserName + ", newStorageAuthInfo.Name: " + attachableAuthInfo.UserName);

			waitDialog.StartLongOperation(string.Empty);
			// Super-user credentials from the attached configuration replace the user-supplied
			// ones in the attachable sender. The videowall read, the plan reads and
			// DeactivateStorage therefore run as that super-user.
			var currentStorageAuthInfo = AuthInfo.CreateFromStrings(
				attachedFullConfig.SuperUser,
				attachedFullConfig.SuperPass);
			// The current system's super-user is used for the writes to the current storage and
			// for the final storage location update.
			var currentSuperAuthInfo = AuthInfo.CreateFromStrings(
			currentConfig.SuperUser,
			currentConfig.SuperPass);

			// Подготавливаем новое хранилище к работе с системой:
			//	- отправляем конфигурацию подключаемой системы в текущее хранилище
			//	- сохраняем на первый сервер планы и видеостену со второго
			//	- деактивируем второе хранилище
			attachableConfigProviderRequestSender = new ConfigProviderRequestSender(attachableServerUrls, currentStorageAuthInfo);
			sw = Stopwatch.StartNew();
			var currentStorageServerUrls = new ServerUrls(currentStorageLocation, connectionProtocol);
			var newStorageConfigProviderRequestSender = new ConfigProviderRequestSender(currentStorageServerUrls, currentRequestSender.AuthInfo);
			// This is the first step that changes data. It sends the attached configuration to the
			// current storage with the current user's AuthInfo. If it fails, the exception
			// propagates before anything is copied or deactivated.
			newStorageConfigProviderRequestSender.SendAttachSystemToStorage(attachedFullConfig);

			ConfigProviderUtils.MergeActionLogger.LogInfo("start merge plans and videowall");
			// The sender is rebuilt with the current super-user to save the videowall and the
			// plans.
			newStorageConfigProviderRequestSender = new ConfigProviderRequestSender(currentStorageServerUrls, currentSuperAuthInfo);
			try
			{
				var videowallConfig = attachableConfigProviderRequestSender.GetVideowallConfig();
				newStorageConfigProviderRequestSender.SaveVideowallConfig(videowallConfig);
			}
			catch (Exception ex)
			{
				// Проблемы при переносе Видеостены не критичны, поэтому исключение не пробрасываем.
				SysLogManager.Error(ex,
					"Failed to transfer the video wall at the marility of two systems.");
			}
			// Plans with an empty ImageId or Id are skipped, and so are plans whose fetched bytes
			// are null. Each plan is copied under its ImageId in its own try, so one failure does
			// not stop the rest.
			IEnumerable<Plan> plans = attachedFullConfig.Plans;
			if (plans != null)
			{
				foreach (var plan in plans)
				{
					if (plan.ImageId == Guid.Empty || plan.Id == Guid.Empty)
						continue;
					try
					{
						var planBytes = attachableConfigProviderRequestSender.GetPlan(plan.ImageId);
						if(planBytes != null)
						{
							newStorageConfigProviderRequestSender.SavePlan(planBytes, plan.ImageId);
						}
					}
					catch (Exception ex)
					{
						// Пожертвуем планом, если не смогли его перенести.
						SysLogManager.Error(ex,
							$"Failed to postpone the plan: {plan.ImageId} When measuring two systems");
					}
				}
			}

			ConfigProviderUtils.MergeActionLogger.LogInfo($"deactivate old storage = {attachableServerUrls}");
			// Deactivation runs only after the configuration has been sent; failures with the
			// videowall or the plans do not prevent it.
			attachableConfigProviderRequestSender.DeactivateStorage();

			// This timing covers everything from building the storage URL through deactivation.
			sw.Stop();
			ConfigProviderUtils.MergeActionLogger.LogInfo($"FINISH MergeTwoSystems; time = {sw.ElapsedMilliseconds}");
			waitDialog.StartLongOperation(MultiServersOperationsStrings.StartSystemRecovery);

			//===================================== Modify StorageOnServers ==========================================
			sw = Stopwatch.StartNew();
			// This is the last step. The storage location is rewritten on the servers using the
			// current super-user, attachedServerId, the attached server URLs, the attachable
			// user's AuthInfo, a description string and false.
			ConfiguratorStorageLocationModifier.ModifyStorageLocationOnServers(AuthInfo.CreateFromStrings(
				currentConfig.SuperUser,
				currentConfig.SuperPass), currentStorageLocation, attachedServerId,
				newServersIps, attachableAuthInfo, $"BindSystem from {attachableServerUrls} to {currentRequestSender.ServerUrls}", false);

			sw.Stop();
			ConfigProviderUtils.MergeActionLogger.LogInfo($"FINISH ModifyStorageOnServers; time = {sw.ElapsedMilliseconds}");
		}

		/// <summary>
		/// Проверить доступность хранилища сервера.
		/// </summary>
		/// <exception cref="ConfigProviderException">Ошибка при запросе или при проверке доступности.</exception>
		public static bool IsStorageAvailable(ConfigProviderRequestSender requestSender)
		{
			// Only ConfigProviderException is mapped to false; any other exception propagates to
			// the caller.
			try
			{
				var storageStatus = requestSender.GetStorageStatus();
				ConfigProviderUtils.ActionLogger.LogInfo("IsStorageAvailable: " +
				                                         $"\nrequestSender.ServerUrls: {requestSender.ServerUrls}, IsActive: {storageStatus.IsActive}");
				// Availability is exactly the IsActive flag of the returned status.
				return storageStatus.IsActive;
			}
			catch (ConfigProviderException ex)
			{
				SysLogManager.Error(ex, 
					"Error checking the availability of storage");
				return false;
			}
		}
		#endregion Private static functions
	}
}
