/*
 * Contracts for per-channel video analytics. A factory builds an analyser for a SecChannel, and a
 * connector first opens a web socket for the channel, then subscribes that connection to analytics
 * server events until the token is cancelled.
 */
using Gardalor;
using Gardalor.Config;

public interface ICameraAnalyserProvider : IService {
    ICameraAnalyser CreateCameraAnalyser(SecChannel secChannel);
}

public interface IVideoAnalyticsConnector : IService {
    System.Threading.Tasks.Task<WebSocketConnection> CreateConnectionAsync(SecChannel secChannel);
    System.Threading.Tasks.Task SubscribeOnVideoAnalyticsServerEventsAsync(WebSocketConnection webSocketConnection, SecChannel secChannel, System.Threading.CancellationToken cancellationToken);
}
