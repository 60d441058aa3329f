/*
 * Polls the configured servers in the background and reports their state through events.
 * StartUpdatingServers first retries reading the storage id every 5 seconds until it is non-empty,
 * raises StorageIdChanged, and then starts a named thread. Every 5 seconds that thread refreshes
 * the timed connection info and runs one long-running task per configured server. Each task raises
 * ServerUpdatingStatusChanged(true), queries the server and its diagnostics, builds a
 * FullServerState, raises FullServerStateChanged and then ServerUpdatingStatusChanged(false).
 * These events are raised on worker threads. Dispose sets a flag that stops both loops at their
 * next check.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using Gardalor.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Configurator.Common;
using static Gardalor.PlatformDependent.PlatformInfo;
using Gardalor.Network;
using Gardalor.SelfDiagnostics;
using Configurator.MainMenu;
using GUISDK;

namespace Configurator.TabServers.ListServers
{
    internal class ServersListModel : IDisposable
    {
        /// <summary>
        /// Volatile so that the loops running on other threads see the write made by Dispose.
        /// </summary>
        private volatile bool _updatingIsTerminated;
        private Guid _storageId;
        private TimedServersConnectionsInfo _timedServersConnectionsInfo;
        /// <summary>
        /// Shared by all per-server tasks and kept from round to round, so it remembers which
        /// servers were last seen with a mismatched version.
        /// </summary>
        private List<ServerInfo> _wrongVersionedServers = new List<ServerInfo>();
        private readonly object _wrongVersionedServersLock = new object();
        private readonly IServerConnector _serverConnector;
        private readonly IAdvancedConfigProvider _configProvider;
        private readonly CommonConfig _config;
        private readonly ConfiguratorServerInfo _configuratorServerInfo;

        public ServersListModel(
            IServerConnector serverConnector,
          IAdvancedConfigProvider configProvider,
            CommonConfig config, ConfiguratorServerInfo configuratorServerInfo)
        {
            _serverConnector = serverConnector;
            _configProvider = configProvider;
            _config = config;
            _configuratorServerInfo = configuratorServerInfo;
        }

        public event Action<Guid> StorageIdChanged;
        public event Action<Guid, bool> ServerUpdatingStatusChanged;
        public event Action<Guid, FullServerState> FullServerStateChanged;

        public void Dispose()
        {
            _updatingIsTerminated = true;
        }

        public async void StartUpdatingServers()
        {
            while (!_updatingIsTerminated)
            {
                // Guid.Empty is the failure value from LoadStorageIdAsync, so the loop keeps
                // retrying until a real id arrives or the model is disposed.
                _storageId = await LoadStorageIdAsync();
                if (_storageId != Guid.Empty)
                {
                    break;
                }

                LogWriter.Instance.Write("Failed to get information from the main server: _storageid == guid.empty");
                Thread.Sleep(5000);
            }
            // Raised once, before the polling thread starts, so listeners receive the storage id
            // before any server state.
            StorageIdChanged?.Invoke(_storageId);
            ThreadWrapper.Run(ServersUpdatingAsync, "Check servers states thread");
        }

        private async void ServersUpdatingAsync(ThreadArgs threadArgs)
        {
            while (threadArgs.IsNotCanceled && !_updatingIsTerminated)
            {
                try
                {
                    // Replaced at the start of each round, so every task in the round reads the
                    // same timing snapshot.
                    _timedServersConnectionsInfo = _configProvider.GetTimedServersConnectionsInfo();
                    var updateTasks = new List<Task>();
                    foreach (var secServer in _config.Servers)
                    {
                        // Each server gets its own long-running task. Task.WhenAll makes the round
                        // wait for the slowest server before the next pause.
                        Task t = new Task(() => { UpdateServerStateAsync(secServer); }, TaskCreationOptions.LongRunning);
                        t.Start();
                        updateTasks.Add(t);
                    }

                    await Task.WhenAll(updateTasks);
                }
                catch (Exception e)
                {
                    LogWriter.Instance.Write(e, "Error updating server information update");
                }
                finally
                {
                    // The finally block keeps the 5-second pause even after a failed round, so
                    // errors do not turn into a tight retry loop.
                    Thread.Sleep(5000);
                }
            }
        }

        /// <summary>
        /// Runs concurrently for each server; the shared _wrongVersionedServers list is changed
        /// and read only under its lock.
        /// </summary>
        private void UpdateServerStateAsync(object serverItemVm)
        {
            // Anything other than a SecServer is ignored without raising any event.
            if (!(serverItemVm is SecServer secServer))
            {
                return;
            }

            ServerUpdatingStatusChanged?.Invoke(secServer.Id, true);

            var netProtocol = _configuratorServerInfo.Credentials.NetworkProtocol;
            var serverUrl = secServer.GetServerUrls(netProtocol);
            ServerInfo serverInfo = null;
            try
            {
                serverInfo = _serverConnector.TryGetServerInfo(serverUrl, out _, out _);
                // A reply whose id differs from the configured server is discarded, and that
                // server is then handled as unreachable.
                if (serverInfo != null && serverInfo.ServerId != secServer.Id)
                {
                    serverInfo = null;
                }
            }
            catch (Exception e)
            {
                LogWriter.Instance.Write(e, "Error receiving server information");
            }

            // .Result blocks this worker thread until diagnostics finish. Diagnostics are
            // requested even when serverInfo is null.
            var issues = SelfDiagnosticsHelper.GetIssuesAsync(serverUrl, _configuratorServerInfo.Credentials.AuthInfo).Result;
            var fullState = new FullServerState(issues);
            fullState.UpdateServerOnOffStatus(serverInfo);
            // Updating the list and reading it inside one lock means the storage status is
            // computed from the list exactly as this server left it.
            lock (_wrongVersionedServersLock)
            {
                ServersOperationHelper.UpdateWrongVersionServersList(serverInfo, secServer, _wrongVersionedServers);
                fullState.UpdateServerStorageStatus(_storageId, _timedServersConnectionsInfo, _wrongVersionedServers, secServer.Id);
            }
            FullServerStateChanged?.Invoke(secServer.Id, fullState);
            ServerUpdatingStatusChanged?.Invoke(secServer.Id, false);
        }

        /// <summary>
        /// Runs GetStorageId on the thread pool. A ConfigProviderException is logged and turned
        /// into Guid.Empty, which the caller retries; other exceptions are not caught here.
        /// </summary>
        private async Task<Guid> LoadStorageIdAsync()
        {
            return await Task.Run(() =>
            {
                try
                {
                    return _configProvider.GetStorageId();
                }
                catch (ConfigProviderException e)
                {
                    LogWriter.Instance.Write(e, "Error setting the repository ID.");
                    return Guid.Empty;
                }
            });
        }
    }
}
