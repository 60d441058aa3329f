/*
 * Runs a background loop that repeatedly gathers the current remote clients and their monitor
 * state, then sends the serialized list through the logger accessor's client under this server's
 * id. Restart cancels the running loop's token and starts a fresh loop with a new online-IP
 * provider. Each round runs as a separate long-running task that the loop awaits before pausing.
 * Per-client failures are logged and that client is left out, so one bad client does not stop the
 * rest of the list from being sent.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.RemoteClientControl.Processors;
using Gardalor.ConfigProviding;

using Common.Config;
using Common.ConnectionToServices;

class ServerClientsInfoService
{
    private readonly IServerProvider _serverProvidingService;
    private readonly IRemoteClientSource _communicationThread;
    private CancellationTokenSource _cts;
    /// <summary>
    /// This is the pause after each finished round, so rounds start every 2000 ms plus the time
    /// spent collecting.
    /// </summary>
    private int _timeOutMs = 2000;

    public ServerClientsInfoService(IServerProvider serverProvidingService, IRemoteClientSource communicationThread)
    {
        // Only the server provider is checked. It is needed to build the online-IP provider, to
        // read the server id and to reach the logger client.
        if (serverProvidingService == null)
            throw new ArgumentNullException(nameof(serverProvidingService));

        _serverProvidingService = serverProvidingService;
        _communicationThread = communicationThread;
    }

    public void Restart()
    {
        var onlineIpsProvider = new OnlineIpsProvider(_serverProvidingService);

        // Cancelling stops the previous loop at its next delay or loop check, so after a Restart
        // only one loop keeps sending. On the first call there is no previous source to cancel.
        _cts?.Cancel();
        _cts = new CancellationTokenSource();
        var token = _cts.Token;
        Task.Run(() => GetAndSendClientsInfo(onlineIpsProvider, token));
    }

    private async Task GetAndSendClientsInfo(OnlineIpsProvider onlineIpsProvider, CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    await CollectAndSendClientsInfo(onlineIpsProvider).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation is rethrown so the outer handler ends the loop quietly, while
                    // any other error only costs this round.
                    throw;
                }
                catch (Exception ex)
                {
                    LoggerProxy.Error(ex, "Ошибка при отправке данных о клиенте на ЕХК");
                }

                // The token reaches only this delay, so a round that is already collecting
                // finishes before a cancellation takes effect.
                await Task.Delay(_timeOutMs, token).ConfigureAwait(false);
            }
        }
        catch (OperationCanceledException) { } //нормальная ситуация

    }

    //будем долбить все время, в любой непонятной ситуации (например пользователь отключился без уведомления), каждые N секунд создадим обновленный список
    private Task CollectAndSendClientsInfo(OnlineIpsProvider onlineIpsProvider)
    {
        // The work runs synchronously inside a LongRunning task. That option hints the scheduler
        // to use a dedicated thread instead of tying up a pool thread during the blocking
        // per-client requests.
        Task task = new Task(() =>
        {
            //Если на какой-то монитор зашло больше пользователей, чем есть клиентов, то это возможно. Возможное отображение будет: 
            //monitor id, Userscount = 3, запись 1 с клиентом ip = 0.0.0.1, пользователь user1, запись 2 с клиентом ip = 0.0.0.1, пользователь user2,
            //запись 3 с клиентом ip  = 0.0.0.2, пользователь user 3.
            try
            {
                var allClientIps = onlineIpsProvider.GetOnlineIps();
                var serverId = _serverProvidingService.SingleServerConfigReader.TryGetServerId();
                var infos = new List<RemoteClientInfo>();
                foreach (var clientInfo in allClientIps)
                {
                    try
                    {
                        var processor = new GetMonitorInfoProcessor()
                        {
                            MonitorId = clientInfo.MonitorId,
                        };

                        var executor = new MonitorInfoRequester(_serverProvidingService, _communicationThread);

                        ClientMonitorInfo requestData = null;
                        try
                        {
                            // A failed or null reply skips the client, so the sent list covers
                            // only clients whose monitor state was actually obtained.
                            requestData = (ClientMonitorInfo)executor.ExecuteForCurrentServer(processor);
                        }
                        catch (Exception ex)
                        {
                            LoggerProxy.Error(ex,
                                $"error get clients info (ExecuteForCurrentServer) {processor.ClientIp}");
                        }

                        if (requestData == null)
                            continue;

                        var userRights = new RemoteClientUserRights();
                        // Without a user, the rights object keeps its default values.
                        if (clientInfo.User != null)
                            userRights.MessengerCanReceiveMessages = clientInfo.User.Group.MessengerCanReceiveMessages;

                        var connectionInfo = new RemoteConnectionInfo(clientInfo.IpAddress, clientInfo.HostName,
                            clientInfo.UserName, clientInfo.ConnectedTime, clientInfo.MonitorId);

                        var newInfo = new RemoteClientInfo(requestData.ActiveGridMode, requestData.MonitoringGridInfo, connectionInfo, userRights);
                        infos.Add(newInfo);
                    }
                    catch (Exception ex)
                    {
                        LoggerProxy.Error(ex, $"error while processing client; ip = {clientInfo.IpAddress}, " +
                            $"monitorId = {clientInfo.MonitorId}, userName = {clientInfo.UserName}");
                    }
                }

                // Sent even when the list is empty, with the server id both inside the payload and
                // as a separate argument.
                var infoShort = Helper.Serialize(new ServerRemoteClientsInfo(serverId, infos));
                try
                {
                    _serverProvidingService.LoggerAccessor.GetClient().SendClientsInfo(infoShort, serverId);
                }
                catch (ConfigStorageException ex)
                {
                    // Only storage errors are logged here; any other send error falls to the outer
                    // catch. Either way the round ends with no retry until the next one.
                    LoggerProxy.Error(ex, "Ошибка при отправке данных о клиенте на ЕХК");
                }
            }
            catch (Exception ex)
            {
                LoggerProxy.Error(ex, "ServerClientsInfoService. Error while collect and send info about all clients");
            }
        }, TaskCreationOptions.LongRunning);
        task.Start();
        return task;
    }
}
