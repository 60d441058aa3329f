/*
 * Runs a connection test against the server described by the settings being edited, and exposes
 * the progress and result for binding. The command sets the busy flag and the InProgress status,
 * and builds a settings model from the nested connection-settings view model. It then connects,
 * reads one snapshot and raises MessageReceived with it, all under one shared time limit. Last, it
 * publishes a status taken from success or from the type of exception caught.
 */
using System;
using System.Linq.Expressions;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Gardalor.GUI;
using GUISDK.Helpers;
using ZkBioSecurity.Settings.GeneralSettings;

internal class ConnectionTestViewModel : BaseViewModel
{
    /// <summary>
    /// The limit is in milliseconds: 60 * 1000 = 60000, which is one minute. The connect and the
    /// snapshot read share this one budget.
    /// </summary>
    private const int Timeout = 60 * 1000;

    private readonly ConnectionSettingsViewModel _connectionSettingsVm;
    private readonly ICommand _testConnectionCommand;

    public ConnectionTestViewModel(ZkBioSecurityGeneralSettings model)
    {
        _connectionSettingsVm = new ConnectionSettingsViewModel(model);
        _testConnectionCommand = new RelayCommand(TestConnection);
    }

    public ConnectionSettingsViewModel ConnectionSettingsVm => _connectionSettingsVm;

    public bool IsCheckingConnection
    {
        get { return NotifyPropertyGet(() => IsCheckingConnection); }
        private set { NotifyPropertySet(() => IsCheckingConnection, value); }
    }

    public ConnectionTestStatus ConnectionTestStatus
    {
        get { return NotifyPropertyGet(() => ConnectionTestStatus); }
        private set { NotifyPropertySet(() => ConnectionTestStatus, value); }
    }

    public ZkBioSecurityGeneralSettings CurrentSettings()
    {
        return ConnectionSettingsVm.ToGeneralSettings();
    }

    public ICommand TestConnectionCommand => _testConnectionCommand;

    public event Action<DeviceSyncPayload> MessageReceived;

    /// <summary>
    /// The command handler is async void. The overload it awaits catches its own exceptions, so
    /// once that call returns, the status and busy flag set here reflect the outcome.
    /// </summary>
    private async void TestConnection(object o)
    {
        IsCheckingConnection = true;
        ConnectionTestStatus = ConnectionTestStatus.InProgress;
        // The settings are built from the current edits at the moment the command runs.
        var model = CurrentSettings();
        var status = await TestConnection(model);
        ConnectionTestStatus = status;
        IsCheckingConnection = false;
    }

    private async Task<ConnectionTestStatus> TestConnection(ZkBioSecurityGeneralSettings model)
    {
        ConnectionTestStatus status;
        try
        {
            var apiClient = new ServerConnector(model);
            // The token source cancels itself after Timeout. If that cancellation surfaces as a
            // TaskCanceledException, the catch below reports Timeout.
            using (var cts = new CancellationTokenSource(Timeout))
            {
                using (var response = await apiClient.ConnectAsync(cts.Token))
                {
                    var reader = new AccessControlClient(response);
                    var message = await reader.GetSnapshotAsync(cts.Token);
                    // Subscribers get the snapshot before success is recorded. If a handler
                    // throws, the exception is caught below and the test does not report success.
                    OnMessageReceived(message);
                }
            }
            status = ConnectionTestStatus.TestSuccessful;
        }
        catch (HttpUnauthorizedException unauthorizedException)
        {
            ZkBioSecurityPlugin.Logger.LogInfoException(unauthorizedException, "ZKBioSecurity. Unauthorized error while testing connection");
            status = ConnectionTestStatus.HttpUnauthorized;
        }
        catch (SocketException socketException)
        {
            ZkBioSecurityPlugin.Logger.LogInfoException(socketException, "ZkBioSecurity. Socket error occurred while testing connection");
            status = ConnectionTestStatus.NoConnection;
        }
        catch (ZkBioServiceException serverException)
        {
            ZkBioSecurityPlugin.Logger.LogInfoException(serverException, "ZkBioSecurity. Internal ZkBioSecurity error while testing connection");
            status = ConnectionTestStatus.UnknownError;
        }
        catch (TaskCanceledException canceledException)
        {
            ZkBioSecurityPlugin.Logger.LogInfoException(canceledException, "ZkBioSecurity. Timeout exceeded while testing connection");
            status = ConnectionTestStatus.Timeout;
        }
        catch (ResponseFormatException ufrException)
        {
            // This case is logged with its own message but reported with the same UnknownError
            // status as service errors and unexpected exceptions.
            ZkBioSecurityPlugin.Logger.LogInfoException(ufrException, "ZkBioSecurity. Response format error. Wrong application port or HTTPS protocol");
            status = ConnectionTestStatus.UnknownError;
        }
        catch (Exception ex)
        {
            // The catch-all turns any other failure into UnknownError, so no exception reaches the
            // async void command handler from here.
            ZkBioSecurityPlugin.Logger.LogInfoException(ex, "ZkBioSecurity. Unknown error occurred while testing connection");
            status = ConnectionTestStatus.UnknownError;
        }

        return status;
    }

    private void OnMessageReceived(DeviceSyncPayload message)
    {
        // Raising the event with no subscribers does nothing.
        MessageReceived?.Invoke(message);
    }
}
