/*
 * Creates a SessionClient from the configured base URL and access token and confirms it with a
 * connection check. ConnectWithRetryAsync calls ConnectAsync in a loop. Each failure is logged and
 * followed by a fixed wait, and the loop ends when a check succeeds or the token is cancelled.
 */
using Newtonsoft.Json;
using System;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Repeated connection to ZkBio Security HTTP API server until the connection is successful
/// </summary>
public class ServerConnector
{
    /// <summary>
    /// 60000 ms is a one-minute pause between failed attempts.
    /// </summary>
    private const int RetryDelayMilliseconds = 60000;
    private readonly ZkBioSecurity.Settings.GeneralSettings.ZkBioSecurityGeneralSettings _settings;
    public ServerConnector(ZkBioSecurity.Settings.GeneralSettings.ZkBioSecurityGeneralSettings settings)
    {
        _settings = settings;
    }
    public async System.Threading.Tasks.Task<SessionClient> ConnectAsync(System.Threading.CancellationToken cancellationToken)
    {
        string baseUrl;
        string accessToken;
        SessionClient client;
        cancellationToken.ThrowIfCancellationRequested();
         // Settings are read again on each call, so every retry uses the values current at that
         // moment.
         baseUrl = _settings.BaseHttpUrl;
         accessToken = _settings.AccessToken;
         client = new SessionClient(baseUrl,  accessToken);
        // The client is returned only if this check completes without throwing; any exception goes
        // to the caller.
        await client.CheckConnectionAsync(cancellationToken);
        return client;
    }
    internal async System.Threading.Tasks.Task<SessionClient> ConnectWithRetryAsync(System.Threading.CancellationToken cancellationToken)
    {
        while (!cancellationToken.IsCancellationRequested)
        {
            try
            {
                SessionClient client = await ConnectAsync(cancellationToken);
                ZkBioSecurityPlugin.Logger.LogInfo(
                    "ZkBioSecurity. Successful client connected to " + _settings.BaseHttpUrl);
                return client;
            }
            catch (System.Exception ex)
            {
                // Any exception is logged here, including one from a cancelled check. If the token
                // is cancelled, the delay then throws and that exception leaves the loop.
                ZkBioSecurityPlugin.Logger.LogException(ex,
                    "ZkBioSecurity. Connection error to " + _settings.BaseHttpUrl + ".");
                await System.Threading.Tasks.Task.Delay(RetryDelayMilliseconds, cancellationToken);
            }
        }
        // This is reached only when the token is already cancelled before an attempt starts.
        throw new System.OperationCanceledException();
    }
}
