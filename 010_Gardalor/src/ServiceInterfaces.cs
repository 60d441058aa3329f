/*
 * Declares the small service contracts used across the server: name and identity lookups, stream
 * control, stopping and disposing managed services, sending push messages, readiness, background
 * work, watchdog access, resource release and storing server settings. Most of them extend
 * IService. The ServiceRegMode attributes mark IStreamControlService as Transient, which sets how
 * it is registered.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer.Watchdog;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.MobilePush;
using Gardalor.Security;

internal interface IServiceNameProvider {
    string GetServiceName();
}

[ServiceRegMode(ServiceRegModeAttribute.Mode.Transient)]
public interface IStreamControlService : IService, IRecordingControl {
    /// <summary>
    /// Streams are addressed by integer index, while ResetStreams acts on all of them at once.
    /// </summary>
    void StartStream(int streamIndex);
    void StopStream(int streamIndex);
    void ResetStreams();
}

public interface IIdentityProvider : IService {
    string GetIdentity();
}

public interface IManagedService : IService, IDisposable {
    void Stop();
}

public interface IMobilePushSender : IService {
    void SendMessages(IEnumerable<MobilePushRunnableMessage> messages);
}

public interface IReadinessService : IService {
    bool IsReady { get; }
}

internal interface IBackgroundWorker {
    Task RunAsync();
}

/// <summary>
/// Every watchdog call accepts an optional cancellation token that defaults to none, so callers may
/// omit it.
/// </summary>
public interface IWatchdogClient {
    string Name { get; }
    /// <summary>
    /// The heartbeat carries a single byte, so any value passed must fit in the range 0 to 255.
    /// </summary>
    Task SendHeartbeatAsync(byte value, CancellationToken cancellationToken = default(CancellationToken));
    Task ResetWatchdogAsync(CancellationToken cancellationToken = default(CancellationToken));
    Task StartWatchdogAsync(CancellationToken cancellationToken = default(CancellationToken));
    Task<WatchdogInfo> GetWatchdogInfoAsync(CancellationToken cancellationToken = default(CancellationToken));
    Task<bool> CheckWatchdogAsync(CancellationToken cancellationToken = default(CancellationToken));
}

internal interface IResourceReleaser : IDisposable {
    void Release();
    void Stop();
}

public interface IServerSettingsStore : IService {
    void SaveServerSettings(ServerSettings serverSettings);
    void SaveSingleServerConfig(SingleServerConfig singleServerConfig);
    Guid GenerateServerId();
    /// <summary>
    /// Needs an SslCertificate to build the settings, while GenerateServerId produces only a Guid.
    /// </summary>
    ServerSettings GenerateNewServerSettings(SslCertificate sslCertificate);
}
