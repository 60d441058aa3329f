/*
 * Declares the two steps each subscriber implements: create a connection for a channel, then
 * subscribe that connection to events. It also supplies SubscribeCameraEventsAsync, the shared
 * retry loop. The loop sends one subscribe command again and again until the server answers Ok or
 * the token is cancelled.
 */
using System;
using System.Net.WebSockets;
using System.Threading.Tasks;

using Gardalor;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

using System.Threading;

using WSRequestTimeoutException = Gardalor.Network.WebSockets.WebSocketRequestTimedOutException;

/// <summary>
/// The base class for implementation of the service.
/// </summary>
public abstract class VideoAnalyticsSubscriberBase : IService, IVideoAnalyticsConnector
{
    protected VideoAnalyticsSubscriberBase()
    {
    }

    public abstract Task<WebSocketConnection> CreateConnectionAsync(
        SecChannel secChannel);

    public abstract Task SubscribeOnVideoAnalyticsServerEventsAsync(
        WebSocketConnection webSocketConnection,
        SecChannel secChannel,
        CancellationToken cancellationToken);

    /// <summary>
    /// Preconditions: a non-null connection that is already connected. Both are checked before
    /// anything is sent.
    /// </summary>
    protected static async Task SubscribeCameraEventsAsync(
        WebSocketConnection serverWebSocketConnection,
        Guid cameraId,
        CancellationToken cancellationToken)
    {
        if (serverWebSocketConnection == null)
        {
            throw new ArgumentNullException(
                nameof(serverWebSocketConnection));
        }

        if (!serverWebSocketConnection.IsConnected)
        {
            throw new ArgumentException(
                "WebSocketConnection should have IsConnected = true",
                nameof(serverWebSocketConnection));
        }

        // The command is built once, so every retry resends the same object with the same
        // RequestId.
        var subscribeEventsCommand = CommandFactory.CreateSubscribeEventsCommand(cameraId);

        while (!cancellationToken.IsCancellationRequested)
        {
            try
            {
                var result = await serverWebSocketConnection
                    .SendCommandAsync(
                        subscribeEventsCommand);

                // A null result counts as a failure, the same as any code other than Ok.
                if (result != null && result.GetMessageCode() == Gardalor.ClientServer.WebSockets.MessageCode.Ok)
                {
                    AppLogger.Default.LogDebug(
                        $"[{cameraId}] Subscribe to receive events from an analytics server.");
                    break;
                }
                else

                {
                    // After this log, the loop waits 2000 ms. Cancellation during that wait throws
                    // TaskCanceledException, which the catch below turns into a break.
                    AppLogger.Default.LogError(
                        $"[{cameraId}] Failed to subscribe to events from the analytics server, "

                            + $"MessageCode={result?.GetMessageCode()}.We try again");

                }

                // Ждем следующего круга. 
                await Task.Delay(2000, cancellationToken);
            }

            catch (WSRequestTimeoutException requestTimeoutException)
            {
                // A request timeout is logged and retried at once, with no delay before the next
                // send.
                AppLogger.Default.LogError(
                    $"[{cameraId}] Failed to subscribe to events from the analytics server, "
                        + "Expite Timeout Answer for Request "
                        + $"(RequestId = {requestTimeoutException.RequestId}, "
                        + $"CommandType = {requestTimeoutException.CommandType}.");

            }
            catch (TaskCanceledException)
            {
                // Quit method if the task is cancelled.
                break;

            }
            catch (Exception exc)
            {
                // Log and continue the loop.
                AppLogger.Default.LogException(exc,
                    $"[{cameraId}] Failed to Subscribe to Events from the Analytics Server, an unknown error.");
                // ContinueWith absorbs a cancelled delay, so the while condition ends the loop
                // instead of an exception escaping this handler.
                await Task.Delay(2000, cancellationToken).ContinueWith(_ => { }, TaskScheduler.Default);

            }
        }
    }
}
