/*
 * Keeps a WebSocket link to a storage server and forwards this server's client connections to it,
 * so that connection counts can be checked across several servers. The constructor and every
 * common-config change launch a background refresh. The refresh runs under a semaphore and decides
 * whether a link is needed at all. It then resolves the storage server's URLs and restarts the
 * link when those URLs or the super-user credentials differ from the cached ones. On each
 * successful connect the local registry's snapshot is pushed in full; afterwards the registry
 * methods send single commands through SendCommandAsync, whose "link unavailable" exception every
 * caller swallows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.ClientServer;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Config;
using Gardalor.ConfigProviding.Requests;
using Gardalor.ConfigProviding;
using Gardalor.Network;
using Gardalor.Network.WebSockets;
using Gardalor.Network.WebSockets.Dto;
using Gardalor.Util.TaskUtility;
using Newtonsoft.Json;

// ReSharper disable SwitchStatementMissingSomeEnumCasesNoDefault
// ReSharper disable SwitchStatementMissingSomeCasesNoDefault

namespace Gardalor.Server.ServerServices.Common
{
    /// <summary>
    ///     Этот сервис занимается работой с несколькими серверами,
    ///     пересылая им информацию было бы возможно получать с помощью мониторинга состояния серверов
    /// </summary>
    internal class MultiServerClientConnectionsService : IService, IConnectionRegistry
    {
        private readonly ICommonConfigReader _commonConfigReader;
        private readonly ISingleServerConfigReader _singleServerConfigReader;
        /// <summary>
        /// Local registry of this server's clients; its ordered snapshot is what gets sent after
        /// each connect.
        /// </summary>
        private readonly IClientConnectionRegistry _singleServerConnectedClientsInfoStorage;
        private readonly ServersUrlAvailabilityMonitor _serversUrlAvailabilityMonitor;

        /// <summary>
        /// Storage URLs and super-user credentials of the link currently in use;
        /// ProcessConfigChangesAsync compares freshly read values against these to decide whether
        /// to reconnect. Both start as null.
        /// </summary>
        private ServerUrls _storageServerUrls;
        private AuthInfo _superUserAuthInfo;

        /// <summary>
        /// Null whenever no link exists; SendCommandAsync relies on that to report the link as
        /// unavailable.
        /// </summary>
        private WebSocketConnection _webSocketConnection;

        private readonly IMcLogger _mcLogger = LoggerFactory.GetLogger(nameof(MultiServerClientConnectionsService));

        /// <summary>
        /// Lets only one config refresh run at a time, since several change events can launch
        /// overlapping refresh tasks that would otherwise stop and start the connection
        /// concurrently.
        /// </summary>
        private readonly SemaphoreSlim _tryReadConfigSemaphoreSlim = new SemaphoreSlim(1,1);

        public MultiServerClientConnectionsService(ICommonConfigReader commonConfigReader,
            ISingleServerConfigReader singleServerConfigReader,
            IClientConnectionRegistry singleServerConnectedClientsInfoStorage,
            ServersUrlAvailabilityMonitor serversUrlAvailabilityMonitor)
        {
            _commonConfigReader = commonConfigReader;
            _singleServerConfigReader = singleServerConfigReader;
            _singleServerConnectedClientsInfoStorage = singleServerConnectedClientsInfoStorage;
            _serversUrlAvailabilityMonitor = serversUrlAvailabilityMonitor;

            // Subscribing first and then calling the handler once means the initial config is
            // applied even if no change event ever fires; the call only launches a task, so
            // construction does not wait for the connection.
            _commonConfigReader.ConfigOnServerChanged += CommonConfigReaderConfigChanged;
            CommonConfigReaderConfigChanged();
        }
        

        #region IConnectionRegistry

        /// <summary>
        /// Asks the storage server whether this client may be added for the user; the answer is
        /// read from a UTF-8 JSON payload. Any failure (no link, a code other than Success, or an
        /// exception) falls through to returning true, so a client is admitted whenever the check
        /// cannot be made.
        /// </summary>
        public async Task<bool> TryAddClientConnectionAsync(Guid serverId, Guid clientId,
            Config.User user)
        {
            var command = new TryAddClientConnectionCommand(serverId, clientId, user);

            try
            {
                var response = await SendCommandAsync(command);
                if (response.MessageCode == MessageCode.Success)
                {
                    var receivedResponseDto = JsonConvert.DeserializeObject<TryAddClientConnectionResponse>(Encoding.UTF8.GetString(response.MessagePayload));
                    return receivedResponseDto.IsAddedClientConnection;
                }
                _mcLogger.LogError("Failed to request Adding Customer Connection " +
                                $"for client {clientId}. ");
            }
            catch (ConnectionUnavailableException)
            {
                //это временная ошибка, ее игнорируем
            }
            catch (Exception ex)
            {
                _mcLogger.LogException(ex, "Failed to request Adding Customer Connection " +
                                      $"for client {clientId} Unknown error.");
            }


            return true;
        }

        /// <summary>
        /// Sends the given connection list for this server in a RemoveClientsConnectionsCommand.
        /// Only Ok counts as success; other codes are logged at info level and an unavailable link
        /// is ignored silently.
        /// </summary>
        public async Task SetClientConnectionsAsync(Guid serverId, List<RemoteConnectionInfo> connections)
        {
            var command = new RemoveClientsConnectionsCommand(serverId, connections);

            try
            {
                var response = await SendCommandAsync(command);
                if (response.MessageCode == MessageCode.Ok)
                    return;
                _mcLogger.LogInfo("Failed to request removal of client connections for customers " +
                                string.Join(", ", connections) + ". EXK returned a mistake: " + response.MessageCode);
            }
            catch (ConnectionUnavailableException)
            {
                //это временная ошибка, ее игнорируем
            }
            catch (Exception ex)
            {
               _mcLogger.LogException(ex, "Failed to request removal of client connections For customers: " +
                                      string.Join(", ", connections) + " Unknown error.");
            }
        }

        /// <summary>
        /// Pushes the full list of current local connections to the storage server after a connect.
        /// All failures are logged or ignored, never thrown, which matters because its only caller
        /// is an async void handler.
        /// </summary>
        private async Task ForceAddClientConnectionsAsync(Guid serverId, List<RemoteConnectionInfo> connections)
        {
            var command = new ForceAddClientConnectionsCommand(serverId, connections);

            try
            {
                var response = await SendCommandAsync(command);
                if (response.MessageCode == MessageCode.Ok)
                    return;
                _mcLogger.LogInfo("Could not send current client server connections on the EXC. " +
                                  "EXK returned a mistake: " + response.MessageCode);
            }
            catch (ConnectionUnavailableException)
            {
                //это временная ошибка, ее игнорируем
            }
            catch (Exception ex)
            {
                _mcLogger.LogException(ex, "Could not send current client server connections on the EXC. " +
                                           "Unknown error.");
            }
        }

        #endregion

        #region Инфраструктура использования

        /// <summary>
        ///     Отправляет команду на EXK
        /// </summary>
        /// <exception cref="ConnectionUnavailableException">Соединение не открыто на данный момент</exception>
        private async Task<CommandResponse> SendCommandAsync(BaseClientCommand command)
        {
            // A missing link, a closed socket and a cancelled send are all reported as
            // ConnectionUnavailableException, which every caller treats as a temporary condition.
            if (_webSocketConnection == null)
                throw new ConnectionUnavailableException();

            try
            {
                var response = await _webSocketConnection.SendCommandAsync(command);
                // This exception is thrown inside the try, and the filter below does not match it,
                // so the general catch logs it before rethrowing it unchanged.
                if (response == null)
                    throw new ConnectionUnavailableException();

                return response;
            }
            catch (Exception ex) when (ex is WebSocketClosedException || ex is TaskCanceledException)
            {
                //соединение не готово, игнорируем
                throw new ConnectionUnavailableException();
            }
            catch (Exception ex)
            {
                _mcLogger.LogException(ex, "Error while sending command " + command.CommandType);
                throw;
            }
        }

        #endregion

        #region Инфраструктура подключения

        /// <summary>
        /// Stops, disposes and clears the link in that order, so SendCommandAsync sees null
        /// afterwards; does nothing when there is no link.
        /// </summary>
        private async Task StopAsync()
        {
            if (_webSocketConnection != null)
            {
                await _webSocketConnection.StopAsync();
                _webSocketConnection.Dispose();
                _webSocketConnection = null;
            }
        }

        private void CommonConfigReaderConfigChanged()
        {
            // Runs the refresh in the background through TaskLauncher, so the config event handler
            // returns at once.
            TaskLauncher.LaunchTask(() => RefreshConnectionAsync(), "Exception during task execution");
        }

        private async Task RefreshConnectionAsync()
        {
            await ProcessConfigChangesAsync();
        }

        private async Task ProcessConfigChangesAsync()
        {
            try
            {
                await _tryReadConfigSemaphoreSlim.WaitAsync();

                var commonConfig = _commonConfigReader.GetCommonConfig(); //текущая конфигурация
                // Current super-user credentials, compared below with the ones the live link was
                // built with.
                var currSuperUserAuthInfo =
                    AuthInfo.CreateFromStrings(commonConfig.SuperUser, commonConfig.SuperPass);

                //проверяем, используются ли группы с включенной настройкой
                if (!commonConfig.UserGroups.Any(group => group.IsLimitOfClientConnectionsPerUserEnabled))
                {
                    // No group enables the per-user connection limit, so the link is dropped and
                    // the cached URLs cleared. Once a limit is enabled again, any resolved URLs
                    // differ from null and count as a change.
                    _storageServerUrls = null;
                    await StopAsync();
                    return; //подключение не нужно
                }

                var newStorageServerUrls = await TryGetStorageServerUrlsAsync();
                // A null result, meaning the lookup failed, never counts as a URL change by
                // itself. The credential check is true on the first run because _superUserAuthInfo
                // starts null. Example: with equal URLs and equal credentials the method returns
                // without touching the link. If the credentials changed while the lookup failed,
                // the URLs become null and the old link stops. ConnectWebSocketAsync then returns
                // early, leaving no link.
                bool isChangedStorageServerUrlsAddress = newStorageServerUrls != null &&
                                                         !newStorageServerUrls.Equals(_storageServerUrls);
                bool isChangedSuperUser = _superUserAuthInfo == null ||
                                          !currSuperUserAuthInfo.Equals(_superUserAuthInfo);
                if (!isChangedStorageServerUrlsAddress && !isChangedSuperUser)
                    return;

                // The cached values are updated before reconnecting because ConnectWebSocketAsync
                // reads them from these fields.
                _superUserAuthInfo = currSuperUserAuthInfo;
                _storageServerUrls = newStorageServerUrls;
                await StopAsync();
                await ConnectWebSocketAsync();
            }
            catch
            {
                //при любой ошибке надо игнорировать
            }
            finally
            {
                _tryReadConfigSemaphoreSlim.Release();
            }
        }

        private async Task ConnectWebSocketAsync()
        {
            // Null URLs mean the storage server could not be resolved, so no link is created.
            if (_storageServerUrls == null)
                return;

            var provider = new WebSocketServerUrls(_storageServerUrls, _superUserAuthInfo);
            _webSocketConnection = new WebSocketConnection(provider, _serversUrlAvailabilityMonitor);
            // The handler is attached before StartAsync, so a Connected event raised while
            // starting is not missed.
            _webSocketConnection.Connected += ConnectionEstablishedHandlerAsync;
            await _webSocketConnection.StartAsync();
        }

        /// <summary>
        /// Resolves the storage server through this server's own config provider. It is addressed
        /// by this server's entry in the common config, using the super-user credentials and the
        /// current network protocol. Any exception yields null, which ProcessConfigChangesAsync
        /// treats as "no new URLs".
        /// </summary>
        private async Task<ServerUrls> TryGetStorageServerUrlsAsync()
        {
            try
            {
                var commonConfig = _commonConfigReader.GetCommonConfig();
                var serverId = _singleServerConfigReader.TryGetServerId();
                var server = commonConfig.GetServer(serverId);
                var superUserAuthInfo = AuthInfo.CreateFromStrings(commonConfig.SuperUser, commonConfig.SuperPass);
                var networkProtocol = NetworkProtocolSettings.GetProtocol();

                var configProvider = new ConfigProviderRequestSender(server.GetServerUrls(networkProtocol), superUserAuthInfo);
                var storageLocation = await TryGetStorageLocationAsync(configProvider);
                var serverUrls = new ServerUrls(storageLocation, networkProtocol);
                return serverUrls;
            }
            catch (Exception)
            {
                return null; //при любой ошибке надо игнорировать
            }
        }

        /// <summary>
        /// Declared async void to match the Connected event; the awaited
        /// ForceAddClientConnectionsAsync catches its own errors.
        /// </summary>
        private async void ConnectionEstablishedHandlerAsync()
        {
            _mcLogger.LogInfo("WebSocketConnection successfully established, " +
                              $"url = {_webSocketConnection?.ServerAddresses}. " + "(5489019B-2FD0-4FA2-A37E-93DB2274CA45)");
            var serverId = _singleServerConfigReader.TryGetServerId();
            // On every connect, reconnects included, the whole ordered snapshot of local
            // connections is resent.
            var clientConnections = _singleServerConnectedClientsInfoStorage.GetOrderedAndSnapshotedClientConnections();
            await ForceAddClientConnectionsAsync(serverId, clientConnections);
        }

        #endregion

        /// <summary>
        /// Calls GetStorageLocation up to three times: tries-- &gt; 0 holds for 3, 2 and 1, then
        /// fails at 0. Each failed attempt, the last included, is followed by a one-second delay,
        /// so a full failure takes about three seconds before null is returned.
        /// </summary>
        private async Task<ServerLocation> TryGetStorageLocationAsync(ConfigProviderRequestSender configProvider)
        {
            //делаем пару попыток, т.к. сервер может быть временно недоступен в текущий момент
            var tries = 3;
            while (tries-- > 0)
            {
                try
                {
                    return configProvider.GetStorageLocation(true);
                }
                catch
                {
                    // ignored - do nothing
                }

                await Task.Delay(1000);
            }

            return null; //вернем нул, если не смогли получить
        }
    }
}
