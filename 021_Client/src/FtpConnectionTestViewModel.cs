/*
 * Lets the user test the FTP connection that the current connection settings describe. The test
 * command marks the test as running and builds settings from ConnectionSettingsVm. It then opens
 * and at once closes an FTP connection under a time limit, and turns the result or the caught
 * exception into a ConnectionTestStatus. Only this class can set IsCheckingConnection and
 * ConnectionTestStatus.
 */
#region Using Directives

using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Gardalor.GUI;
using FluentFTP;
using GUISDK.Helpers;
using Lanviza.Client.Settings.GeneralSettings;
using Lanviza.Settings.GeneralSettings;

// ReSharper disable ConditionIsAlwaysTrueOrFalse
// ReSharper disable HeuristicUnreachableCode

#endregion

internal class FtpConnectionTestViewModel : BaseViewModel
{
    /// <summary>
    /// Connect time limit: 60000 ms is 60 seconds, after which the token cancels the connect.
    /// </summary>
    private const int OperationTimeoutMs = 60000;

    #region Properties

    public ConnectionSettingsViewModel ConnectionSettingsVm { get; }

    public bool IsCheckingConnection
    {
        get => NotifyPropertyGet(() => IsCheckingConnection);
        private set => NotifyPropertySet(() => IsCheckingConnection, value);
    }

    public ConnectionTestStatus ConnectionTestStatus
    {
        get => NotifyPropertyGet(() => ConnectionTestStatus);
        private set => NotifyPropertySet(() => ConnectionTestStatus, value);
    }

    public ICommand TestConnectionCommand { get; }

    #endregion

    public FtpConnectionTestViewModel(LanvizaGeneralSettings settings)
    {
        ConnectionSettingsVm = new ConnectionSettingsViewModel(settings);

        TestConnectionCommand = new RelayCommand(TestConnection);
    }

    #region Public methods

    public LanvizaGeneralSettings GetSettings()
    {
        return ConnectionSettingsVm.ToSettings();
    }

    #endregion

    #region Private methods

#pragma warning disable VSTHRD100

    /// <summary>
    /// Runs as the command handler, so it returns void and nothing awaits it. IsCheckingConnection
    /// is cleared only after the final status is stored.
    /// </summary>
    private async void TestConnection(object parameter)
    {
        IsCheckingConnection = true;
        ConnectionTestStatus = ConnectionTestStatus.InProgress;

        // Settings are read from the fields at the moment of the click, so the test uses whatever
        // they hold then.
        var settings = GetSettings();

        var status = await GetConnectionTestStatus(settings);

        ConnectionTestStatus = status;
        IsCheckingConnection = false;
    }

    private async Task<ConnectionTestStatus> GetConnectionTestStatus(LanvizaGeneralSettings settings)
    {
        ConnectionTestStatus status;

        // Failures of the connect are caught below and logged at info level, so each one becomes a
        // status rather than an error in TestConnection.
        try
        {
            var ftpConnector = new FtpClientProvider(settings);

            using var cancellationTokenSource = new System.Threading.CancellationTokenSource(OperationTimeoutMs);

            // The connection is opened only to prove it works and is disposed at once. Reaching
            // the next line means the connect finished within the limit.
            using (var _ = await ftpConnector.ConnectAsync(cancellationTokenSource.Token))
            {
                // ignored
            }

            status = ConnectionTestStatus.TestSuccessful;
        }
        catch (FtpAuthenticationException exception)
        {
            SerializerProvider.GetLogger().LogInfoException(exception, "Lanviza. Unauthorized error occurred while testing connection");

            status = ConnectionTestStatus.FtpUnauthorized;
        }
        catch (System.Threading.Tasks.TaskCanceledException exception)
        {
            SerializerProvider.GetLogger().LogInfoException(exception, "Lanviza. Timeout exceeded while testing connection");

            status = ConnectionTestStatus.Timeout;
        }
        catch (OperationCanceledException exception)
        {
            SerializerProvider.GetLogger().LogInfoException(exception, "Lanviza. Timeout exceeded while testing connection");

            status = ConnectionTestStatus.Timeout;
        }
        catch (FtpSecurityNotAvailableException exception)
        {
            SerializerProvider.GetLogger().LogInfoException(exception, "Lanviza. Security unauthorized error occurred while testing connection");

            status = ConnectionTestStatus.UnknownError;
        }
        catch (System.Net.Sockets.SocketException exception)
        {
            SerializerProvider.GetLogger().LogInfoException(exception, "Lanviza. Socket error occurred while testing connection");

            status = ConnectionTestStatus.NoConnection;
        }
        catch (Exception exception)
        {
            SerializerProvider.GetLogger().LogInfoException(exception, "Lanviza. Unknown error occurred while testing connection");

            status = ConnectionTestStatus.UnknownError;
        }

        return status;
    }

    #endregion
}
