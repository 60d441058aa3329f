/*
 * Drives a connection test from the UI and turns its outcome into a status the view can show. The
 * test command marks the check as running, asks the supplied settings view model to test with a
 * token that cancels after a timeout, and maps each exception type to a status. The cancel command
 * sets a flag and cancels the same token. Because both user cancellation and the timeout end in
 * TaskCanceledException, the flag decides which status is reported. A value converter colours the
 * status for binding.
 */
using GUISDK.Helpers;
using Gardalor.GUI;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;
using ExternalSystems.GuiCommon.TestConnection;

public class TestConnectionViewModel : BaseViewModel
{
    /// <summary>
    /// 60000 ms is 60 seconds before CancelAfter cancels the test token.
    /// </summary>
    private const int ConnectionTimeoutMs = 60000;

    private readonly IConnectionTestStatusSupplier _generalSettingViewModel;
    private CancellationTokenSource _cancellationTokenSource;
    /// <summary>
    /// Set by the cancel command so a cancellation can be told apart from a timeout; cleared at the
    /// start of each test.
    /// </summary>
    private bool _wasCanceled;

    public TestConnectionViewModel(IConnectionTestStatusSupplier generalGeneralSettingViewModel)
    {
        _generalSettingViewModel = generalGeneralSettingViewModel;
        TestConnectionCommand = new RelayCommand(TestConnection);
        CancelConnectionCommand = new RelayCommand(CancelConnection);
    }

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
    public ICommand CancelConnectionCommand { get; }

    /// <summary>
    /// Declared async void because it runs as a command handler; TestConnectionStatus catches every
    /// Exception, so IsCheckingConnection is set back to false once the await returns.
    /// </summary>
    private async void TestConnection(object sender)
    {
        _wasCanceled = false;
        IsCheckingConnection = true;
        ConnectionTestStatus = ConnectionTestStatus.InProgress;
        ConnectionTestStatus = await TestConnectionStatus();
        IsCheckingConnection = false;
    }

    private void CancelConnection(object sender)
    {
        // Set before Cancel so the TaskCanceledException handler already sees it when the test
        // unwinds.
        _wasCanceled = true;
        try
        {
            _cancellationTokenSource?.Cancel();
        }
        catch (ObjectDisposedException)
        {
            // The last test has already finished and released its source; nothing to cancel.
        }
    }

    private async Task<ConnectionTestStatus> TestConnectionStatus()
    {
        try
        {
            using (_cancellationTokenSource = new CancellationTokenSource())
            {
                _cancellationTokenSource.CancelAfter(ConnectionTimeoutMs);
                await _generalSettingViewModel.TestConnectionStatusAsync(_cancellationTokenSource.Token);
            }
            return ConnectionTestStatus.TestSuccessful;
        }
        catch (HttpUnauthorizedException e)
        {
            GuiCommonPlugin.Logger.LogInfoException(e, "Test Connection. Unauthorized error while testing connection");
            return ConnectionTestStatus.HttpUnauthorized;
        }
        catch (SocketConnectionException e)
        {
            GuiCommonPlugin.Logger.LogInfoException(e, "Test Connection. Socket error occurred while testing connection");
            return ConnectionTestStatus.NoConnection;
        }
        catch (TaskCanceledException e)
        {
            if (_wasCanceled)
            {
                GuiCommonPlugin.Logger.LogInfoException(e, "Test Connection. Connection test was canceled by user");
                return ConnectionTestStatus.Canceled;
            }
            GuiCommonPlugin.Logger.LogInfoException(e, "Test Connection. Timeout exceeded while testing connection");
            return ConnectionTestStatus.Timeout;
        }
        catch (ResponseFormatException e)
        {
            // A response that cannot be parsed is reported as UnknownError, the same as any other
            // unexpected exception.
            GuiCommonPlugin.Logger.LogInfoException(e, "Test Connection. Response format error. Wrong application port or HTTPS protocol");
            return ConnectionTestStatus.UnknownError;
        }
        catch (Exception e)
        {
            GuiCommonPlugin.Logger.LogInfoException(e, "Test Connection. Unknown error occurred while testing connection");
            return ConnectionTestStatus.UnknownError;
        }
    }
}

public class ConnectionStatusToBrushConverter : IValueConverter
{
    /// <summary>
    /// InProgress and TestSuccessful map to the blue brush and every other status to orange; a
    /// value that is not a ConnectionTestStatus is treated as the enum's default value.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        switch ((value as ConnectionTestStatus?)
                .GetValueOrDefault())
        {
            case ConnectionTestStatus.InProgress:
            case ConnectionTestStatus.TestSuccessful: return GUISDK.Themes.StyleDictionary.BlueBrush;
            default: return GUISDK.Themes.StyleDictionary.OrangeBrush;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Conversion works in one direction only; a two-way binding would reach this exception.
        throw new NotImplementedException();
    }
}
