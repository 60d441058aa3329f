/*
 * Checks and repairs the saved location of the configuration storage server, and validates a
 * server before it is bound into the current system. CheckAndFixStorageLocalHost works out a
 * candidate location from the connected server's URLs and the config's server list. It applies the
 * candidate only when the saved location has no URLs: it saves it, patches the matching config
 * server and pushes it to every configured server. CheckBeforeBindingSystem rejects an attachable
 * server with no URLs or whose editions or licenses do not match. It also rejects a server whose
 * id is already in the config.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using Gardalor.ConfigProviding.Requests;
using Gardalor.Network;
using Gardalor.Util;
using Localization;

namespace Configurator.Common
{
    internal static class ConfiguratorStorageChecker
    {
        public static void CheckAndFixStorageLocalHost(ConfigProviderRequestSender requestSender,
                                                       ServerLocation serverLocation, AuthInfo authInfo, bool shouldGenerateEx,
                                                       CommonConfig config, NetworkProtocol connectionProtocol)
        {
            // storageId identifies the storage server; storageLocation is the location currently
            // saved for it, and it decides below whether anything changes.
            Guid storageId = requestSender.GetStorageId();
            ServerLocation storageLocation = requestSender.GetStorageLocation(true);

            var storageLocationNew = storageLocation;

            var serverInfoRequest = new ServerInfoRequest(requestSender.ServerUrls);
            var serverInfo = (ServerInfo)ArchiveConnection.ExecuteRequest(serverInfoRequest);

            if (serverInfo == null)
                return; // Нет связи с сервером

            // When the connected server is itself the storage server, a candidate is built from
            // its local host. Its external host is added only when an external URL is set. Ports
            // come from the serverLocation argument.
            if (serverInfo.ServerId == storageId && !requestSender.ServerUrls.IsAllUrlsEmpty())
            {
                string localUrl = requestSender.ServerUrls.LocalUrl.GetHostFromUrl();
                int httpPort = serverLocation.HttpUrl.GetPortFromUrl(8080);
                int httpsPort = serverLocation.HttpsUrl.GetPortFromUrl(8080);

                if (string.IsNullOrEmpty(requestSender.ServerUrls.ExternalUrl))
                {
                    storageLocationNew = new ServerLocation(localUrl, httpPort, httpsPort);
                }
                else
                {
                    string externalUrl = requestSender.ServerUrls.ExternalUrl.GetHostFromUrl();
                    int httpExternalPort = serverLocation.HttpExternalUrl.GetPortFromUrl(8080);
                    int httpsExternalPort = serverLocation.HttpsExternalUrl.GetPortFromUrl(8080);

                    storageLocationNew = new ServerLocation(localUrl, httpPort, httpsPort, externalUrl,
                                                                        httpExternalPort, httpsExternalPort);
                }
            }

            bool useExternalAddress = false;

            // A config server with the storage id and non-empty URLs overrides the candidate. The
            // loop does not stop early, so the last such server wins and also supplies the
            // external-address flag.
            foreach (SecServer secServer in config.Servers)
            {
                ServerUrls serverUrls = secServer.GetServerUrls(connectionProtocol);

                if (secServer.Id == storageId && !serverUrls.IsAllUrlsEmpty())
                {
                    storageLocationNew = secServer.GetServerLocation();
                    useExternalAddress = secServer.ServerNetworkInfo.UseExternalAddress;
                }
            }

            // Any saved URL leaves everything unchanged, even though a candidate was computed
            // above.
            if (!storageLocation.IsAllUrlsEmpty())
                return;

            if (!storageLocationNew.IsAllUrlsEmpty())
            {
                ConfigProviderUtils.ActionLogger.LogInfo("SaveServerIp. storageId: "+storageId.ToString()+", newUrl: "+storageLocationNew.GetServerUrl(connectionProtocol));

                Stopwatch watchSaveServerIp = Stopwatch.StartNew();

                var netInfo = new ServerNetworkInfo(storageLocationNew, useExternalAddress);
                requestSender.SaveServerNetworkInfo(storageId, netInfo);

                watchSaveServerIp.Stop();

                ConfigProviderUtils.ActionLogger.LogInfo($"FINISH SaveServerIp. time = {watchSaveServerIp.ElapsedMilliseconds}");
                // The in-memory config entry for the storage server gets the same network info
                // that was just saved.
                SecServer listenServer = config.Servers.FirstOrDefault(a => a.Id == storageId);
                if (listenServer != null)
                {
                    listenServer.ServerNetworkInfo = netInfo;
                }

                // The modify request carries the config's superuser credentials, while the
                // caller's authInfo is used to connect to each server. The call blocks until every
                // server has been tried.
                AuthInfo authSys = AuthInfo.CreateFromStrings(config.SuperUser, config.SuperPass);
                var serverUrlsList = config.Servers.Select(secServer => secServer.GetServerUrls(connectionProtocol)).ToList();

                watchSaveServerIp = Stopwatch.StartNew();

                ConfiguratorStorageLocationModifier.ModifyStorageLocationOnServers(authSys, storageLocationNew, storageId, serverUrlsList, authInfo,
                                                      string.Format("CheckAndFixStorageLocalHost to {0}", requestSender.ServerUrls));

                watchSaveServerIp.Stop();

                ConfigProviderUtils.ActionLogger.LogInfo($"FINISH ModifyStorageOnServers. time = {watchSaveServerIp.ElapsedMilliseconds}");
            }
            else
            {
                // With no usable candidate, the caller chooses between a user-facing error and a
                // silent return.
                if (shouldGenerateEx)
                    throw new ConfigProviderException(string.Format(Localization.Strings.Configurator.ConfigStorage.NeedChangeLocalIp, requestSender.ServerUrls));
            }
        }

        public static void CheckBeforeBindingSystem(ServerUrls attachableServerUrls,
                                                    ConfigProviderRequestSender currentRequestSender, CommonConfig currentConfig)
        {
            if (attachableServerUrls.IsAllUrlsEmpty())
                throw new ConfigProviderLocalHostException(Localization.Strings.ConfigStorage.ConfigApi.ErrorLocalIP2);

            var watch = Stopwatch.StartNew();

            // Throws if either server cannot be reached, is disabled or is incompatible, so
            // nothing below runs for such a server.
            Guid attachableServerId = 
                CheckProductTypesAndReturnServerIdFromServer(currentRequestSender.ServerUrls, attachableServerUrls);

            watch.Stop();

            ConfigProviderUtils.MergeActionLogger.LogInfo($"CheckProductTypesAndReturnServerIdFromServer; time = {watch.ElapsedMilliseconds}");


            string currentServers = string.Format("CheckBeforeBindingSystem, attachableServerUrls: {0}, \ncurrent system Servers: ({1}):",
                attachableServerUrls, currentRequestSender.ServerUrls);

            // Only builds a log entry listing every server in the current config.
            foreach(SecServer sec in currentConfig.Servers)
            { 
				SecServer secLocation = currentConfig.GetServer(sec.Id);
                currentServers += string.Format("\n\tid: {0}, port: {1}, serverUrl: {2}, name: {3}",
                   sec.Id,
                   secLocation.Port,
                   secLocation.GetServerUrl(),
                   secLocation.Name);
            }

            ConfigProviderUtils.MergeActionLogger.LogInfo(currentServers);
            
            // The id reported by the attachable server must not already be in the config, or
            // binding would duplicate it.
            if (currentConfig.Servers.Any(a => a.Id == attachableServerId))
                throw new ConfigProviderAlrExistException(Localization.Strings.Configurator.ConfigStorage.SameServerExist);
        }

        private static Guid CheckProductTypesAndReturnServerIdFromServer(
            ServerUrls serverLocation1,
            ServerUrls serverLocation2)
        {
            // The attachable server (second argument) is queried first, so its failures are
            // reported before the current server's.
            var serverInfoEx1 = (ServerInfoEx)ArchiveConnection.ExecuteRequest(new ServerInfoRequest(serverLocation2));
            if (serverInfoEx1 == null)
                throw new ConfigProviderException(string.Format(Localization.Strings.Configurator.ConfigStorage.CantFindServer, serverLocation2));
            if (serverInfoEx1.ServerState == ServerStates.Disabled)
                throw new ConfigProviderException(string.Format(Localization.Strings.Configurator.ConfigStorage.AddingServerIncorrectLicense, serverLocation2));

            var serverInfoEx2 = (ServerInfoEx)ArchiveConnection.ExecuteRequest(new ServerInfoRequest(serverLocation1));
            if (serverInfoEx2 == null)
                throw new ConfigProviderException(string.Format(Localization.Strings.Configurator.ConfigStorage.CantFindServer, serverLocation1));
            if (serverInfoEx2.ServerState == ServerStates.Disabled)
                throw new ConfigProviderException(string.Format(Localization.Strings.Configurator.ConfigStorage.AddingServerIncorrectLicense, serverLocation1));

            // The current server's info is passed first and the attachable server's second.
            ServersMergeCompatibilityChecker.CheckServersCompatibility(serverInfoEx2, serverInfoEx1);

            return serverInfoEx1.ServerId;
        }
    }
}
