/*
 * Polls DorraTro from a background loop that the constructor starts, and raises EventReceived for
 * each access event record it gets. The outer loop connects with retry and builds a resource
 * client, an events provider and a receiver for each connection. The inner loop receives events,
 * raises them, then waits out the polling period. Errors other than cancellation are logged and
 * lead to a reconnect, and Dispose cancels the token that ends both loops.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ExternalSystems.Common.Events;

/// <summary>
///     Event receiver for DorraTro.
/// </summary>
public class EventReceiverService : IDisposable
{
    private readonly DorraTroConnector _connectionProvider;
    private readonly int _timeout;

    private readonly System.Threading.CancellationTokenSource _cancellationSource =
        new System.Threading.CancellationTokenSource();

    /// <summary>
    /// One instance is handed to every receiver the loop builds, so it outlives reconnects.
    /// </summary>
    private readonly EventReceiverLogic<AccessEventRecord> _receiverLogic =
        new EventReceiverLogic<AccessEventRecord>(UtcDateTimeProvider.Instance);

    /// <summary>
    ///     Initializes a new instance of the <see cref="EventReceiverService" /> class.
    /// </summary>
    /// <param name="connectionProvider">Connection provider.</param>
    /// <param name="timeout">Polling period in milliseconds: the least time between two requests.</param>
    public EventReceiverService(DorraTroConnector connectionProvider, int timeout)
    {
        _connectionProvider = connectionProvider;
        _timeout = timeout;
        // The loop starts before the constructor returns, so events raised before a handler is
        // attached reach no one.
        Task.Run(ReceiveEventsLoop, _cancellationSource.Token);
    }

    /// <summary>
    ///     New event was added to this receiver.
    /// </summary>
    public event EventHandler<AccessEventRecord> EventReceived;

    /// <inheritdoc />
    public void Dispose()
    {
        DorraTroPlugin.Logger.LogInfo("DorraTro. Finish receiving events");
        // The outer loop checks this token, so after the cancellation is logged the loop ends.
        _cancellationSource.Cancel();
    }

    private async void ReceiveEventsLoop()
    {
        System.Threading.CancellationToken token =
            _cancellationSource.Token;
        // Created once, outside both loops, so one instance serves every connection.
        DeadlineDelay streamPosition = new DeadlineDelay(_timeout);

        while (!token.IsCancellationRequested)
        {
            try
            {
                using (RestClient client =
                    await _connectionProvider
                        .ConnectWithRetryAsync(token)
                        .ConfigureAwait(continueOnCapturedContext: false))
                {
                    DorraTroResourceClient resourceClient =
                        new DorraTroResourceClient(client);
                    EventSystemEventsProvider eventsProvider =
                        new EventSystemEventsProvider(resourceClient);
                    var receiver =
                        new EventReceiver<AccessEventRecord>(
                            eventsProvider,
                            _receiverLogic,
                            UtcDateTimeProvider.Instance);

                    // An exception here leaves the using block, which disposes the client before
                    // the outer loop connects again.
                    while (!token.IsCancellationRequested)
                    {
                        List<AccessEventRecord> events =
                            await receiver.ReceiveEventsAsync(token)
                                .ConfigureAwait(continueOnCapturedContext: false);

                        foreach (AccessEventRecord accessEvent in events)
                            OnEventReceived(accessEvent);

                        await streamPosition.WaitSettleTimeoutAsync(token)
                            .ConfigureAwait(false);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                DorraTroPlugin.Logger.LogInfo(
                    "DorraTro. Events receiving canceled.");
            }
            catch (Exception e)
            {
                // There is no delay here, so any pause before the next attempt comes from
                // ConnectWithRetryAsync.
                DorraTroPlugin.Logger.LogException(e, "DorraTro. Error receiving events.");
            }
        }
    }

    private void OnEventReceived(AccessEventRecord e)
    {
        // Handlers run on the loop's thread, and an exception they throw is caught by the general
        // catch, which causes a reconnect.
        EventReceived?.Invoke(this, e);
    }
}
