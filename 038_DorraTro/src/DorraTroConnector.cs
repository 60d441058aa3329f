/*
 * Opens an authenticated REST connection to DorraTro. The constructor builds one SessionClient
 * from the settings' host, credentials and secure-connection flag. LoginAsync asks that client for
 * a session token and wraps the token with BaseHttpUrl in a new RestClient. ConnectWithRetryAsync
 * repeats LoginAsync until an attempt succeeds or the token is cancelled.
 */
using DorraTro.Settings.GeneralSettings;
using System;
using System.Threading;
using System.Threading.Tasks;

public class DorraTroConnector
{
    /// <summary>
    /// Wait of one minute between failed login attempts.
    /// </summary>
    private const int ReconnectDelayMilliseconds = 60000;

    private readonly DorraTroGeneralSettings _settings;

    private readonly SessionClient _sessionClient;

    public DorraTroConnector(DorraTroGeneralSettings dorraTroGeneralSettings)
    {
        _settings = dorraTroGeneralSettings;
        _sessionClient =
            new SessionClient(
                dorraTroGeneralSettings.Host, 
                dorraTroGeneralSettings.UserName, 
                dorraTroGeneralSettings.Password,
                dorraTroGeneralSettings.IsSecureConnectionEnabled
            );
    }

    public async Task<RestClient> LoginAsync(CancellationToken token)
    {
        // The same SessionClient is reused for every login; each call requests a fresh token.
        var jsonToken = await _sessionClient.CreateSessionAsync(token);

        var connectorToDorraTro =
            new RestClient(
                _settings.BaseHttpUrl,
                jsonToken
            );
        return connectorToDorraTro;
    }

    internal async Task<RestClient> ConnectWithRetryAsync(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            Exception error = null;
            try
            {
                var connector = await LoginAsync(token);
                DorraTroPlugin.Logger.LogInfo($"DorraTro. Successfully client connected to {_settings.BaseHttpUrl}");
                return connector;
            }
            catch (Exception ex)
            {
                // A cancellation thrown inside LoginAsync is caught and logged here too; it then
                // surfaces from Task.Delay, which throws at once on a cancelled token.
                error = ex;
            }
            DorraTroPlugin.Logger.LogException(error, $"DorraTro. Connection error to {_settings.BaseHttpUrl}");
            await Task.Delay(ReconnectDelayMilliseconds, token);
        }
        // Reached only when cancellation is seen at the loop check, so callers never receive a
        // null client.
        throw new OperationCanceledException();
    }
}
