/*
 * Drives the configurator's storage operations: reading storage status behind a wait dialog, and
 * joining a second server system to the current one. The attach path runs in this order: fix a
 * loopback storage address on the current system, validate the attachable server, then BindSystem.
 * BindSystem checks rights, storage state and the license limit, calls the server-side merge, and
 * finally pushes the shared storage location to every attached server. Server-side work goes
 * through ConfigProviderRequestSender and ServerInfoRequest. Steps are timed with Stopwatch and
 * written to the merge or action loggers.
 */
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.ConfigProviding.Requests;
using Gardalor.GUI;
using Gardalor.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Localization.Strings.Configurator;
using ConfigStorageStrings = Localization.Strings.Configurator.ConfigStorage;
using ConfigApiStrings = Localization.Strings.ConfigStorage;

namespace Configurator.ConfigStorage
{
    internal static class ConfiguratorStorageHelper
    {
        /// <summary>
        /// Runs the status query inside a modal WaitDialog and returns its Result. A
        /// ConfigProviderException is logged and turned into StorageStatus.NonActive, so callers
        /// see an inactive storage rather than an exception. Because of the "as" cast, any Result
        /// that is not a StorageStatus comes back as null.
        /// </summary>
        public static StorageStatus GetStorageStatus(Window parent, AdvancedConfigProvider configProvider)
        {
            var waitDialog = new WaitDialog(parent, ConfiguratorMain.ConnectingToServer,
                host =>
                {
                    try
                    {
                        return configProvider.GetStorageStatus();
                    }
                    catch (ConfigProviderException e)
                    {
                        LogHelper.logger.ErrorException("Ошибка при получении статуса хранилица", e);
                        return StorageStatus.NonActive;
                    }
                });
            waitDialog.Run();
            return waitDialog.Result as StorageStatus;
        }

        /// <summary>
        /// actionIfSucess runs only when the dialog's Run returns without throwing, and exceptions
        /// from either call are caught here. ConfigProviderException and any other exception show
        /// their message in an info box. MeaninglessException is swallowed with no message. The
        /// specific catches must stay ahead of the general Exception catch, or they would never be
        /// reached.
        /// </summary>
        public static void WaitDialogWithTryCatch(WaitDialog.WaitDialogAction action, Action actionIfSucess, FrameworkElement window, bool useProgressBar)
        {
            try
            {
                new WaitDialog(window, ConfiguratorMain.ConnectingToServer, action, useProgressBar).Run();
                actionIfSucess();
            }
            catch (ConfigProviderException cpe)
            {
                GUIcommon.ShowInfo(window, cpe.Message);
            }
            catch (MeaninglessException)
            {

            }
            catch (Exception ex)
            {
                GUIcommon.ShowInfo(window, ex.Message);
            }
        }

        /// <summary>
        /// The order matters. The current system's storage must first have a non-local address;
        /// here shouldGenerateEx is true, so a local one that cannot be replaced throws. Next the
        /// attachable server is validated. getAttachableAuthInfo is invoked only after both checks
        /// pass, so it is never called for a server that would be rejected. Any exception
        /// propagates to the caller.
        /// </summary>
        public static void AttachSystemToCurrentSystem(string attachableServerUrl, Func<AuthInfo> getAttachableAuthInfo, ConfigProviderRequestSender currentRequestSender, CommonConfig currentMainConfig, WaitDialogHelper waitDialogHelper)
        {
            ConfigProviderUtils.MergeActionLogger.LogInfo($"AttachSystemToCurrentSystem - мержим 2 системы северов, " +
                $"сервер: {attachableServerUrl} к серверу: {currentRequestSender.ServerUrl}");
            waitDialogHelper?.StartLongOperation(ConstantsText.Text1);

            var sw = Stopwatch.StartNew();
            CheckAndFixStorageLocalHost(currentRequestSender.ServerUrl, currentRequestSender.AuthInfo, true, currentMainConfig);
            sw.Stop();
            ConfigProviderUtils.MergeActionLogger.LogInfo($"CheckAndFixStorageLocalHost - success; time = {sw.ElapsedMilliseconds}");

            sw = Stopwatch.StartNew();
            CheckBeforeBindingSystem(attachableServerUrl, currentRequestSender, currentMainConfig);
            sw.Stop();
            ConfigProviderUtils.MergeActionLogger.LogInfo($"CheckBeforeBindingSystem - success; time = {sw.ElapsedMilliseconds}");

            BindSystem(getAttachableAuthInfo(), attachableServerUrl, currentRequestSender, currentMainConfig, waitDialogHelper);

            ConfigProviderUtils.MergeActionLogger.LogInfo($"AttachSystemToCurrentSystem - success");
        }

        /// <summary>
        /// Replaces a storage URL that the server reports as local with a reachable host. The
        /// candidate starts equal to the reported URL. It is replaced by serverUrl when that server
        /// itself hosts the storage and was reached through a non-local URL. It is then replaced by
        /// any config server with the storage's Id and a non-local Ip, and the last such match
        /// wins. Nothing changes when the reported URL is already non-local. When no non-local
        /// candidate is found, the method throws only if shouldGenerateEx is set.
        /// </summary>
        public static void CheckAndFixStorageLocalHost(string serverUrl, AuthInfo authInfo, bool shouldGenerateEx, CommonConfig config)
        {
            var reqSender = new ConfigProviderRequestSender(serverUrl, authInfo, 60000);

            Guid storageId = reqSender.GetStorageId();
            string newStorageUrl = reqSender.GetStorageUrl(true);
            string oldStorageUrl = newStorageUrl;

            // A null server info ends the method silently, without throwing even when
            // shouldGenerateEx is true.
            ServerInfo serverInfo = (ServerInfo)new ServerInfoRequest(serverUrl).Send();
            if (serverInfo == null)
            {
                return;
            }

            if (serverInfo.ServerId == storageId && !UrlHelper.IsLocalUrl(serverUrl))
            {
                oldStorageUrl = serverUrl;
            }

            foreach (SecServer server in config.Servers)
            {
                if (server.Id == storageId && !UrlHelper.IsLocalUrl(server.Ip))
                {
                    oldStorageUrl = server.GetServerUrl();
                }
            }

            // Example: the reported storage URL is local, and a config server with the storage Id
            // has a non-local Ip. Its host is saved on the server, copied into the in-memory
            // config, and sent to every configured server.
            if (UrlHelper.IsLocalUrl(newStorageUrl))
            {
                if (!UrlHelper.IsLocalUrl(oldStorageUrl))
                {
                    ConfigProviderUtils.ActionLogger.LogInfo($"SaveServerIp. storageId: {storageId}, newUrl: {oldStorageUrl}");
                    var sw = Stopwatch.StartNew();
                    reqSender.SaveServerIp(storageId, UrlHelper.GetHostFromUrl(oldStorageUrl));
                    sw.Stop();
                    ConfigProviderUtils.ActionLogger.LogInfo($"FINISH SaveServerIp. time = {sw.ElapsedMilliseconds}");

                    // Keeps the passed CommonConfig in step with the Ip just saved on the server.
                    // Only the first server with the storage Id is updated.
                    SecServer server = config.Servers.FirstOrDefault(a => a.Id == storageId);
                    if (server != null)
                        server.Ip = UrlHelper.GetHostFromUrl(oldStorageUrl);

                    // The new storage location is pushed to every configured server using the
                    // config's superuser credentials. Per-server failures are only logged here
                    // because throwExc keeps its default.
                    AuthInfo superUserAuthInfo = AuthInfo.CreateFromStrings(config.SuperUser, config.SuperPass);
                    List<string> serverUrls = config.Servers
                        .Select(secServer => secServer.GetServerUrl())
                        .ToList();

                    sw = Stopwatch.StartNew();
                    ModifyStorageOnServers(superUserAuthInfo, oldStorageUrl, storageId, serverUrls, authInfo,
                        $"CheckAndFixStorageLocalHost to {serverUrl}");
                    sw.Stop();
                    ConfigProviderUtils.ActionLogger.LogInfo($"FINISH ModifyStorageOnServers. time = {sw.ElapsedMilliseconds}");
                }
                else if (shouldGenerateEx)
                {
                    throw new ConfigProviderException(string.Format(ConfigStorageStrings.NeedChangeLocalIp, serverUrl));
                }
            }
        }

        /// <summary>
        /// Rejects a local attachable URL before any network request is made. It then checks that
        /// both servers answer, both licenses are valid and the editions are compatible. Finally it
        /// throws ConfigProviderAlrExistException when the attachable server's Id is already among
        /// the current system's servers. The server list is only logged.
        /// </summary>
        public static void CheckBeforeBindingSystem(string attachableServerUrl, ConfigProviderRequestSender currentRequestSender,
            CommonConfig currentConfig)
        {
            if (UrlHelper.IsLocalUrl(attachableServerUrl))
                throw new ConfigProviderLocalHostException(ConfigApiStrings.ConfigApi.ErrorLocalIP2);
            
            var sw = Stopwatch.StartNew();
            var attachableServerId = CheckProductTypesAndReturnServerIdFromServer(
                currentRequestSender.ServerUrl, attachableServerUrl);
            sw.Stop();
            ConfigProviderUtils.MergeActionLogger.LogInfo($"CheckProductTypesAndReturnServerIdFromServer; time = {sw.ElapsedMilliseconds}");

            string serversInfo = $"CheckBeforeBindingSystem, attachableServerUrl: {attachableServerUrl}, \ncurrent system Servers: " +
                         $"({currentRequestSender.ServerUrl}):";
            foreach (SecServer server in currentConfig.Servers)
            {
                SecServer netServer = currentConfig.GetServer(server.Id);
                serversInfo +=
                    $"\n\tid: {server.Id}, port: {netServer.Port}, serverUrl: {netServer.GetServerUrl()}, name: {netServer.Name}";
            }
            ConfigProviderUtils.MergeActionLogger.LogInfo(serversInfo);
            if (currentConfig.Servers.Any(a => a.Id == attachableServerId))
            {
                throw new ConfigProviderAlrExistException(ConfigStorageStrings.SameServerExist);
            }
        }

        /// <summary>
        /// Expects the checks of CheckBeforeBindingSystem to have passed. It reads the current
        /// system's storage Id and non-local storage URL first, because these become the shared
        /// storage after the merge.
        /// </summary>
        private static void BindSystem(AuthInfo attachableAuthInfo, string attachableServerUrl,
                ConfigProviderRequestSender currentRequestSender, CommonConfig currentConfig,
                WaitDialogHelper waitDialogHelper)
        {
            ConfigProviderUtils.MergeActionLogger.LogInfo($"attachableServerUrl: {attachableServerUrl}, " +
                                                          $"attachableAuthInfo.Name: {attachableAuthInfo.UserName}, currentServerUrl: {currentRequestSender.ServerUrl}");

            var requestSenderAttachable = new ConfigProviderRequestSender(attachableServerUrl, attachableAuthInfo, 60000);
            waitDialogHelper?.StartLongOperation(ConstantsText.Text1);

            var sw = Stopwatch.StartNew();
            Guid newStorageId = currentRequestSender.GetStorageId();
            string newStorageUrl = currentRequestSender.GetStorageUrl(true);
            sw.Stop();
            ConfigProviderUtils.MergeActionLogger.LogInfo($"GetStorageId & GetStorageUrl time = {sw.ElapsedMilliseconds}");

            sw = Stopwatch.StartNew();
            CommonConfig attachableConfig = requestSenderAttachable.GetFullConfig();
            sw.Stop();
            ConfigProviderUtils.MergeActionLogger.LogInfo($"GetFullConfig from {attachableServerUrl} time = {sw.ElapsedMilliseconds}");
            // Only an admin on the attachable system may merge it. The rights are read from that
            // system's own full config.
            if (!attachableConfig.GetAuthorizedUser(attachableAuthInfo).Group.IsAdmin)
            {
                ConfigProviderUtils.MergeActionLogger.LogError("Attachable authInfo haven't admin rights");
                throw new ConfigProviderAuthException(ConfiguratorMain.UserHasNoRights);
            }
            waitDialogHelper?.StartLongOperation(ConstantsText.Text1);
            
            sw = Stopwatch.StartNew();
            // Runs with shouldGenerateEx set to false, so an attachable system whose storage stays
            // local is not rejected at this step.
            CheckAndFixStorageLocalHost(attachableServerUrl, attachableAuthInfo, false, attachableConfig);
            sw.Stop();
            ConfigProviderUtils.MergeActionLogger.LogInfo($"CheckAndFixStorageLocalHost for attachableServerUrl = {attachableServerUrl}" +
                $"; time = {sw.ElapsedMilliseconds}");

            sw = Stopwatch.StartNew();
            bool isStorageActiveCurrent = IsStorageAvailable(currentRequestSender);
            bool isStorageActiveAttachable = IsStorageAvailable(requestSenderAttachable);
            sw.Stop();
            ConfigProviderUtils.MergeActionLogger.LogInfo($"IsStorageAvailable; time = {sw.ElapsedMilliseconds}");

            // Both storages must report active. If either is unreachable or inactive, the merge is
            // refused before anything is changed.
            if (!isStorageActiveCurrent || !isStorageActiveAttachable)
            {
                LogHelper.logger.Info($"статус 1 сервера ({currentRequestSender.ServerUrl}): {isStorageActiveCurrent}, " +
                                      $"статус 2 сервера ({requestSenderAttachable.ServerUrl}): {isStorageActiveAttachable}");
                throw new ConfigProviderException(ConfigStorageStrings.OneOfTwoIsDisconnect);
            }

            sw = Stopwatch.StartNew();
            ServerInfo attachableSerInfo = (ServerInfo)new ServerInfoRequest(attachableServerUrl).Send();
            sw.Stop();
            ConfigProviderUtils.MergeActionLogger.LogInfo($"ServerInfoRequest for {attachableServerUrl}; time = {sw.ElapsedMilliseconds}");

            if (attachableSerInfo == null)
            {
                throw new ConfigProviderException(string.Format(ConfigStorageStrings.CantFindServer, attachableServerUrl));
            }

            // The attachable system's server URLs are captured before the merge. They are the
            // targets of the storage update at the end.
            var attachedServerUrls = new List<string>(
                attachableConfig.Servers.Select(secServer => secServer.GetServerUrl()));

            // The server limit comes from the first current server's license parameters; First()
            // throws if the current config has no servers. Example: a limit of 10 with 7 current
            // and 4 attachable servers gives 11, which throws, while 7 and 3 gives exactly 10 and
            // passes.
            int maxServerForReg = currentConfig.Servers.First().LicParams.MaxServers;
            waitDialogHelper?.StartLongOperation(ConstantsText.Text1);

            ConfigProviderUtils.MergeActionLogger.LogInfo($"addedServersCount: {attachedServerUrls.Count}, " +
                $"currentServersCount: {currentConfig.ServersCount}");
            int addedServersCount = attachedServerUrls.Count;
            int currentServersCount = currentConfig.ServersCount;
            if (maxServerForReg < addedServersCount + currentServersCount)
            {
                throw new ConfigProviderException(ConfigStorageStrings.WrongLicense);
            }

            ConfigProviderUtils.MergeActionLogger.LogInfo($"MergeSystems: {attachableServerUrl} to {newStorageUrl}, " +
                $"attachedAuthInfo.Name: {attachableAuthInfo.UserName}, newStorageAuthInfo.Name: {attachableAuthInfo.UserName}");
            waitDialogHelper?.StartLongOperation(string.Empty);
            // Each system's superuser credentials come from its own config, and the merge request
            // is sent through the current server.
            AuthInfo attachableSuperAuth = AuthInfo.CreateFromStrings(attachableConfig.SuperUser, attachableConfig.SuperPass);
            AuthInfo currentSuperAuth = AuthInfo.CreateFromStrings(currentConfig.SuperUser, currentConfig.SuperPass);
            
            sw = Stopwatch.StartNew();
            currentRequestSender.MergeTwoSystems(attachableServerUrl, newStorageUrl, attachableSuperAuth, currentSuperAuth);
            sw.Stop();
            ConfigProviderUtils.MergeActionLogger.LogInfo($"FINISH MergeTwoSystems; time = {sw.ElapsedMilliseconds}");

            waitDialogHelper?.StartLongOperation(ConstantsText.Text2);
            
            sw = Stopwatch.StartNew();
            // After the merge, every formerly attachable server is pointed at the current system's
            // storage URL and Id. The call uses the current superuser and the attachable user's
            // credentials.
            ModifyStorageOnServers(AuthInfo.CreateFromStrings(currentConfig.SuperUser, currentConfig.SuperPass),
                newStorageUrl, newStorageId, attachedServerUrls, attachableAuthInfo,
                $"BindSystem from {attachableServerUrl} to {currentRequestSender.ServerUrl}");
            sw.Stop();
            ConfigProviderUtils.MergeActionLogger.LogInfo($"FINISH ModifyStorageOnServers; time = {sw.ElapsedMilliseconds}");
        }

        /// <summary>
        /// serverUrl2 is the attachable server; its info is read as ServerInfoEx and its ServerId
        /// is returned. Either server failing to answer, or reporting LicenseError, throws with
        /// that server's URL in the message. The attachable server is checked first.
        /// </summary>
        private static Guid CheckProductTypesAndReturnServerIdFromServer(string serverUrl1, string serverUrl2)
        {
            ServerInfoEx attachableServerInfo = (ServerInfoEx)new ServerInfoRequest(serverUrl2).Send();
            if (attachableServerInfo == null)
            {
                throw new ConfigProviderException(string.Format(ConfigStorageStrings.CantFindServer, serverUrl2));
            }

            if (attachableServerInfo.ServerState == ServerStates.LicenseError)
            {
                throw new ConfigProviderException(string.Format(ConfigStorageStrings.AddingServerIncorrectLicense, serverUrl2));
            }

            ServerInfo serverInfo = (ServerInfo)new ServerInfoRequest(serverUrl1).Send();
            if (serverInfo == null)
            {
                throw new ConfigProviderException(string.Format(ConfigStorageStrings.CantFindServer, serverUrl1));
            }

            if (serverInfo.ServerState == ServerStates.LicenseError)
            {
                throw new ConfigProviderException(string.Format(ConfigStorageStrings.AddingServerIncorrectLicense, serverUrl1));
            }

            SystemEditions editionLic1 = LicenseCheckHelper.DetermineSystemEdition(attachableServerInfo.LicenseParameters);
            SystemEditions editionLic2 = LicenseCheckHelper.DetermineSystemEdition(serverInfo.LicenseParameters);

            // The compatibility test is symmetric, so the swapped argument order does not change
            // the result. The message lists the attachable edition first.
            if (!IsEditionsCompatible(editionLic2, editionLic1))
            {
                throw new ConfigProviderException(string.Format(
                    ConfigStorageStrings.DontMatchesLicenseTypes,
                    editionLic1, editionLic2));
            }

            return attachableServerInfo.ServerId;
        }

        /// <summary>
        /// Equal editions are always compatible. Different editions are compatible only when both
        /// are Professional or Professional7Plus. For example, Professional with Professional7Plus
        /// gives true, while Professional with any other different edition gives false.
        /// </summary>
        private static bool IsEditionsCompatible(SystemEditions licenseType1, SystemEditions licenseType2)
        {
            if (licenseType1 == licenseType2)
                return true;

            return (licenseType1 == SystemEditions.Professional ||
                    licenseType1 == SystemEditions.Professional7Plus)
                && (licenseType2 == SystemEditions.Professional
                    || licenseType2 == SystemEditions.Professional7Plus);
        }

        /// <summary>
        /// Starts one task per URL, all running at once, then blocks until every task finishes. An
        /// empty list gives an empty array, so Task.WaitAll returns at once. Any exception that
        /// escapes a task reaches the caller from WaitAll wrapped in an AggregateException, and
        /// only after all tasks have finished.
        /// </summary>
        public static void ModifyStorageOnServers(AuthInfo superAuth, string storageUrl, Guid storageId,
            List<string> serverUrls, AuthInfo serversAuthInfo, string initiatorName, bool throwExc = false)
        {
            var tasks = new Task[serverUrls.Count];
            int index = 0;
            foreach (string serverUrl in serverUrls)
            {
                ConfigProviderUtils.ActionLogger.LogInfo("ModifyStorageOnServer: " +
                    $"\nstorageUrl: {storageUrl}, serverUrl: {serverUrl}, storageId: {storageId}, " +
                                                         $"serversAuthInfo.Name: {serversAuthInfo.UserName}, superAuth.Name: {superAuth.UserName}");
                Task task = ModifyStorageOnServer(storageUrl, serverUrl,
                   serversAuthInfo, storageId, superAuth, initiatorName, throwExc);
                tasks[index] = task;
                index += 1;
            }
            Task.WaitAll(tasks);
        }

        /// <summary>
        /// The task is created with LongRunning and started before it is returned, so the caller
        /// only waits on it. A ConfigProviderException is logged. It is passed to
        /// FindAndLogExceptionAndThrow only when throwExc is set; otherwise the failure for that
        /// server is dropped.
        /// </summary>
        private static Task ModifyStorageOnServer(string storageUrl, string serverUrl, AuthInfo serversAuthInfo,
            Guid storageId, AuthInfo superAuth, string initiatorName, bool throwExc = false)
        {
            var task = new Task(() =>
                {
                    try
                    {
                        // A local storage URL is refused for every server. The exception is raised
                        // inside the try, so the catch below handles it only if its type is a
                        // ConfigProviderException.
                        if (UrlHelper.IsLocalUrl(storageUrl))
                        {
                            throw new ConfigProviderLocalHostException(ConfigApiStrings.Errors.LocalIpSetStorage);
                        }
                        var configProviderRequestSender = new ConfigProviderRequestSender(serverUrl, serversAuthInfo, 60000);
                        configProviderRequestSender.ModifyStorageLocation(superAuth, storageUrl, storageId, initiatorName);
                    }
                    catch (ConfigProviderException ex)
                    {
                        string log = $"Fail try send main server address to server: {serverUrl}.";
                        LogHelper.logger.ErrorException(log, ex);
                        if (throwExc)
                        {
                            ConfigProviderUtils.FindAndLogExceptionAndThrow(ex, log, shouldLog: true, isReturnException: true);
                        }
                    }
                }, TaskCreationOptions.LongRunning);
            task.Start();
            return task;
        }


        /// <summary>
        /// Returns the IsActive flag of the storage status. A ConfigProviderException is logged and
        /// counted as unavailable, while any other exception propagates to the caller.
        /// </summary>
        public static bool IsStorageAvailable(ConfigProviderRequestSender requestSender)
        {
            try
            {
                var statusStorage = requestSender.GetStorageStatus();
                ConfigProviderUtils.ActionLogger.LogInfo("IsStorageAvailable: " +
                    $"\nrequestSender.ServerUrl: {requestSender.ServerUrl}, IsActive: {statusStorage.IsActive}");
                return statusStorage.IsActive;
            }
            catch (ConfigProviderException ex)
            {
                LogHelper.logger.ErrorException("Ошибка при проверки доступности хранилища", ex);
                return false;
            }
        }
    }
}
