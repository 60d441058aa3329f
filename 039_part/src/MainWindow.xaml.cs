/*
 * Wraps the client content in the main window. The constructor stores the content and opens an
 * inter-process event exchange. On load, the window hides itself and attaches the content, and
 * RunClientContent then starts it. When the window closes, it sends a status-window notification
 * through the exchange and logs any failure to do so.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Gardalor;
using Gardalor.GUI;

/// <summary>
/// Interaction logic for MainWindow.xaml
/// </summary>
public partial class ClientMainWindow
{
    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
    public ClientMainWindow(IClientWindowContent content)
    {
        // A null content is rejected before the XAML is initialized.
        if (content == null)
        {
            throw new ArgumentNullException("content");
        }
        InitializeComponent();

        _content = content;
        _showSettingsAction = new InterproccessEventsExchange("statuswndcexchange.bin");
        this.Closed += delegate
            {
                try
                {
                    // The notification carries whether hardware GPU acceleration is disabled.
                    _showSettingsAction.SendEvent(new ShowStatusWindowNotify(AppState.IsHardwareGpuAccelerationDisable()));
                }
                catch (Exception ex)
                {
                    AppLog.FireError(ex, "dpqklwpdldedweqldp2i3ei9");
                }
            };
        this.Loaded += OnLoaded;
    }
    /// <summary>
    /// Reads base.Content rather than _content, so it depends on OnLoaded having attached the
    /// content first.
    /// </summary>
    public void RunClientContent()
    {
        ((IClientWindowContent)base.Content).ClientRun();
    }

    void OnLoaded(object sender, RoutedEventArgs e)
    {
        base.Visibility = Visibility.Hidden;
        base.AttachContent(_content);
    }

    private readonly IClientWindowContent _content;
    private readonly InterproccessEventsExchange _showSettingsAction;
}
