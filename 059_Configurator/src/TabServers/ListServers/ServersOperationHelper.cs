/*
 * Static helpers for server-list operations that change the configuration. The Check methods throw
 * MeaninglessException when the user declines a prompt.
 * DoActionAndRestartConfiguratorAfterSuccessAsync catches that exception silently, runs its action
 * on the thread pool behind a wait dialog, and reconnects the configurator only if the action
 * succeeded. Other helpers detect an external config change by revision, keep the wrong-version
 * list that FullServerState reads, and wait for a detached server to pick up a saved config.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.ClientServer;
using ConfigStorage = Localization.Strings.Configurator.ConfigStorage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Configurator.Common;
using Configurator.MainMenu;
using GUISDK;

namespace Configurator.TabServers.ListServers
{
  using ConfigStorage = Localization.Strings.Configurator.ConfigStorage;

    internal static class ServersOperationHelper
    {
        /// <summary>
        /// Выполняет действие на конфигурации и рестартует конфигуратор после его успешного выполнения.
        /// </summary>
        public static async Task DoActionAndRestartConfiguratorAfterSuccessAsync(
            Action action,
            Guid selectedServerId,
            IUserInteractiveService userInteractiveService,
            IWaitDialog waitDialog,
            ConfiguratorServerInfo configuratorServerInfo,
            IConfiguratorSwitch configuratorSwitch)
        {
            // If the user does not allow an operation that needs a restart, nothing runs and no
            // dialog is shown.
            if (!userInteractiveService.CanDoOperationRequiringRestart())
            {
                return;
            }

            bool operationWasSuccess = false;
            waitDialog.Show(true);
            // ConfigProviderException messages appear as errors and other exceptions as info.
            // MeaninglessException, a cancelled prompt, shows nothing and only skips the restart.
            try
            {
                // A null action runs nothing but still counts as success, so the restart follows.
                await Task.Run(() => { action?.Invoke(); });
                operationWasSuccess = true;
            }
            catch (ConfigProviderException e)
            {
                userInteractiveService.ShowError(e.Message);
            }
            catch (MeaninglessException)
            {
            }
            catch (Exception e)
            {
                userInteractiveService.ShowInfo(e.Message);
            }

            // Every exception is caught above, so the dialog closes after both success and
            // failure, and before any restart message.
            waitDialog.Close();

            if (operationWasSuccess)
            {
                await RestartConfigurator(selectedServerId, userInteractiveService, configuratorServerInfo, configuratorSwitch);
            }
        }

        /// <returns>
        /// ConfigChanged - если конфигурация или текущий сервер были изменены в MS.
        /// </returns>
        public static async Task<ServerState> GetActualServerStateAsync(
            Guid serverId,
            IAdvancedConfigProvider configProvider,
            CommonConfig currentConfig)
        {
            // The revision is compared first, and ConfigChanged is returned without checking
            // membership. Existence is then checked against the local currentConfig, not the
            // storage. Any exception gives Unavailable.
            return await Task.Run(() =>
            {
                try
                {
                    // Если конфигурация была изменена, то и наш сервер с высокой вероятностью тоже.

                    var isConfigChanged = configProvider.GetStorageConfigInfo().RevId != currentConfig.RevId;
                    if (isConfigChanged)
                    {
                        return ServerState.ConfigChanged;
                    }

                    var isExistInConfig = currentConfig.Servers.FirstOrDefault(s => s.Id == serverId) != null;
                    return isExistInConfig ? ServerState.Exist : ServerState.NotExist;
                }
                catch (ConfigProviderException e)
                {
                    LogWriter.Instance.Write(e, "Fail to check, if server exist in current config");
                    return ServerState.Unavailable;
                }
                catch (Exception e)
                {
                    LogWriter.Instance.Write(e, "Fail to check, if server exist in current config");
                    return ServerState.Unavailable;
                }
            });
        }

        public static void CheckChannelBindings(CommonConfig config, IUserInteractiveService userInteractiveService,
            SecServer detachedServer)
        {
            // Counts the bindings that use the detached server as primary, reserve, replication or
            // analytics server. For example, two channels with it as ServerId and one as
            // ReservedServerId give 2, 1, 0, 0, and the user is asked to confirm.
            int channelsBindingCount = config.ChannelsBindings.Count(channelBindings =>
                channelBindings.Value.ServerId == detachedServer.Id);
            int reservedCount = config.ChannelsBindings.Count(channelBindings =>
                channelBindings.Value.ReservedServerId == detachedServer.Id);
            int replicationCount = config.ChannelsBindings.Count(channelBindings =>
                channelBindings.Value.ReplicationServerId == detachedServer.Id);
            int analyticsCount = config.ChannelsBindings.Count(channelBindings =>
                channelBindings.Value.VideoAnalyticsServerId == detachedServer.Id);
            if (channelsBindingCount > 0 || reservedCount > 0 || replicationCount > 0 || analyticsCount > 0)
            {
                if (!userInteractiveService.CanDetachServerWithChannels(channelsBindingCount, reservedCount,
                    replicationCount))
                {
                    // Declining aborts the calling operation through MeaninglessException.
                    throw new MeaninglessException();
                }
            }

            return;
        }

        public static void CheckNetworkLicense(IUserInteractiveService userInteractiveService,
            SecServer detachedServer)
        {
            // Only a server holding a network license needs confirmation; any other server passes
            // without a prompt.
            if (detachedServer.LicParams.NetworkLicense)
            {
                if (userInteractiveService.CanDetachServerWithNetworkLicense())
                {
                    return;
                }

                throw new MeaninglessException();
            }

            return;
        }

        public static void CheckChannelsBindingsAndSaveConfigIfNeed(SecServer unbindingServer,
            IAdvancedConfigProvider configProvider, CommonConfig config, ConfiguratorServerInfo configuratorServerInfo,
            IAdvancedConfigProvider unbindedServerConfigProvider, IUserInteractiveService userInteractiveService)
        {
            // Compares the bindings captured when the configurator connected with the current
            // in-memory config. Nothing happens unless they differ.
            ConfigChannelBindings oldConfigBindings = configuratorServerInfo.InitialChannelBindings;
            var newConfig = new ConfigChannelBindings(config.ChannelsBindings);
            if (IsChannelBindingsDifferent(oldConfigBindings, newConfig))
            {
                if (!userInteractiveService.CanDetachServerWithUnsavedState())
                {
                    throw new MeaninglessException();
                }

                // The revision is read before saving, so a different revision on the detached
                // server later shows that it has picked up the save.
                Guid repositoryId = configProvider.GetSingleServerCommonConfigInfo().RevId;

                bool exceptionOccured = false;
                try
                {
                    // This call only probes whether the detached server is reachable; its result
                    // is discarded.
                    unbindedServerConfigProvider.GetSingleServerCommonConfigInfo();
                }
                catch (Exception)
                {
                    exceptionOccured = true;
                }

                if (exceptionOccured)
                {
                    if (!userInteractiveService.CanDetachServerWhenDetachedServerUnavailable())
                    {
                        throw new MeaninglessException();
                    }
                }

                try
                {
                    configProvider.SaveConfig(config);
                }
                catch (GardalorException e)
                {
                    // A failed save is shown to the user and returns normally, without throwing,
                    // so the caller goes on with its operation.
                    userInteractiveService.ShowInfo(e.Message);
                    return;
                }

                // An unreachable detached server cannot be polled, so waiting is skipped.
                if (exceptionOccured)
                {
                    return;
                }

                int maxWaitingCount = 5;
                int waitingCount = 0;
                // Polls up to 5 times, 1 second apart, so it waits about 5 seconds at most. If the
                // loop ends without a revision change, the method simply returns.
                while (waitingCount < maxWaitingCount)
                {
                    try
                    {
                        if (unbindedServerConfigProvider.GetSingleServerCommonConfigInfo().RevId != repositoryId)
                        {
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        // If polling fails midway, the user chooses between aborting and
                        // continuing without further waiting.
                        if (!userInteractiveService.CanDetachServerWhenDetachedServerUnavailable())
                        {
                            throw new MeaninglessException();
                        }

                        break;
                    }

                    waitingCount++;
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Keeps at most one entry per server id by removing any old entry before adding the new
        /// one. A reachable server is listed again only if its version differs from the reference.
        /// A null serverInfo removes the server's entry, so an unreachable server is not reported
        /// as wrong-versioned.
        /// </summary>
        public static void UpdateWrongVersionServersList(ServerInfo serverInfo, SecServer secServer, List<ServerInfo> wrongVersionedServers)
        {
            if (serverInfo != null)
            {
                var serverVersion2 = new Version("3.6.84");
                // Inequality flags both newer and older servers. FullServerState then decides
                // which side needs the update. A malformed version string throws here.
                var needUpdate = new Version(serverInfo.ServerVersion) != serverVersion2;
                var wrongVersionedServer = wrongVersionedServers.FirstOrDefault(info => info.ServerId == serverInfo.ServerId);

                if (wrongVersionedServer != null)
                {
                    wrongVersionedServers.Remove(wrongVersionedServer);
                }

                if (needUpdate)
                {
                    wrongVersionedServers.Add(serverInfo);
                }

                return;
            }

            var unreachableServer = wrongVersionedServers.FirstOrDefault(info => info.ServerId == secServer.Id);
            if (unreachableServer != null)
            {
                wrongVersionedServers.Remove(unreachableServer);
            }
        }

        private static async Task RestartConfigurator(Guid changedServerId, IUserInteractiveService userInteractiveService,
            ConfiguratorServerInfo configuratorServerInfo, IConfiguratorSwitch configuratorSwitch)
        {
            // A server other than the one the configurator is connected to gets one message and
            // ReConnectAsync with false; the connected server gets another message and true.
            if (changedServerId != configuratorServerInfo.ServerId)
            {
                userInteractiveService.ShowInfo(ConfigStorage.SuccessConfWillBeRestart);
                await configuratorSwitch.ReConnectAsync(configuratorServerInfo.Credentials, false);
            }
            else
            {
                userInteractiveService.ShowInfo(ConfigStorage.SuccessConfWillBeRestart1);
                await configuratorSwitch.ReConnectAsync(configuratorServerInfo.Credentials, true);
            }
        }

        /// <summary>
        /// Reports a change when a channel present in both sets moved to another server,
        /// or when a channel is present in only one set.
        /// </summary>
        private static bool IsChannelBindingsDifferent(ConfigChannelBindings oldConfig, ConfigChannelBindings newConfig)
        {
            // Only ServerId is compared, so changes to reserve, replication or analytics servers
            // do not count as a difference.
            bool isDifferent = false;

            foreach (var oldBind in oldConfig.Bindings)
            {
                // When the key is missing, FirstOrDefault on the pairs returns a default pair with
                // a null Value, and that is read as "channel absent".
                var newBind = newConfig.Bindings.FirstOrDefault(v => v.Key == oldBind.Key);

                if (newBind.Value != null)
                {
                    if (oldBind.Value.ServerId != newBind.Value.ServerId)
                    {
                        isDifferent = true;
                    }
                }
                else
                {
                    isDifferent = true;
                }
            }
            // check on new channels
            foreach (var newBind in newConfig.Bindings)
            {
                // The second pass catches channels present only in the new set. For old {A→S1} and
                // new {A→S2, B→S1}, the first pass flags A and this pass flags B.
                var oldBind = oldConfig.Bindings.FirstOrDefault(v => v.Key == newBind.Key);

                if (oldBind.Value != null)
                {
                    if (newBind.Value.ServerId != oldBind.Value.ServerId)
                    {
                        isDifferent = true;
                    }
                }
                else
                {
                    isDifferent = true;
                }
            }

            return isDifferent;
        }
    }
}
