/*
 * Runs a background loop that connects to the server, polls it for new access events and raises
 * EventReceived for each one, pausing between polls. Any non-cancellation failure drops the
 * session and the outer loop reconnects. Dispose cancels the token that ends both loops. One
 * SyncState instance is shared by every poller the loop creates, so it outlives each session.
 */
using System;
using ZkBioSecurity.Common;
using System.Threading;
using System.Threading.Tasks;

public class EventReceiver : IDisposable {
    readonly ThrottledDelay _throttledDelay;
    readonly ServerConnector _serverConnector;

    readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
    readonly SyncState _syncState = new SyncState();

    public EventReceiver(ServerConnector serverConnector, int delay) {
        _serverConnector = serverConnector;
        _throttledDelay = new ThrottledDelay(delay);
        // The loop starts at construction, with no separate start call, and keeps running until
        // Dispose.
        Task.Run(ReceiveEvents, _cancellationTokenSource.Token);
    }

    public event EventHandler<AccessEventRecord> EventReceived;

    public void Dispose() {
        ZkBioSecurityPlugin.Logger.LogInfo("ZkBioSecurity. Finishing receiving events.");
        // This only requests cancellation and does not wait for the background loop to stop.
        _cancellationTokenSource.Cancel();
    }

    async void ReceiveEvents() {
        var token = _cancellationTokenSource.Token;

        while (!token.IsCancellationRequested) {
            try {
                using (var session = (await _serverConnector.ConnectWithRetryAsync(token))) {
                    var transactionClient = new TransactionClient(session);
                    var poller = new NetworkEventController(transactionClient, _syncState);
                    while (!token.IsCancellationRequested) {
                        var events = (await poller.GetNewEventsAsync(token));
                        foreach (var record in events)
                            OnEventReceived(record);
                        // The delay runs after every poll, including one that returned no events,
                        // which spaces out requests to the server.
                        await _throttledDelay.WaitAsync(token);
                    }
                }
            }
            catch (OperationCanceledException) {
                ZkBioSecurityPlugin.Logger.LogInfo("ZkBioSecurity. Events receiving canceled.");
            }
            catch (Exception ex) {
                ZkBioSecurityPlugin.Logger.LogException(ex, "ZkBioSecurity. Error receiving events.");
            }
        }
    }

    void OnEventReceived(AccessEventRecord record) {
        EventReceived?.Invoke(this, record);
    }
}
