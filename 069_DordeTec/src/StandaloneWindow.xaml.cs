using System;
using System.Windows;
using Gardalor;
using Gardalor.Config;

/// <summary>
/// The shell's main window: it hosts the status window (StatusWindow), answers the tray icon (show,
/// stop and exit), shows itself when the client closes (ShowStatusWindowNotify through
/// statuswndcexchange.bin), hides to the tray instead of closing, and starts the client at once when
/// the command line names a user to start it for (AutoStartClient).
/// </summary>
public partial class StandaloneWindow
{
    public StandaloneWindow(bool startHidden, NvrShellController nvrShellController, TrayIconManager trayIconManager,
        ServerStatusUpdater statusUpdater, IAuthorizator authorizator, IChannelsConfigReader channelsConfigReader,
        ServerLoader serverLoader, AutoStartClient autoStartClient)
    {
        InitializeComponent();
        _startHidden = startHidden;
        _nvrShellController = nvrShellController;
        _trayIconManager = trayIconManager;
        _statusUpdater = statusUpdater;
        _authorizator = authorizator;
        _channelsConfigReader = channelsConfigReader;
        Title = GetWindowTitle();
        SizeToContent = SizeToContent.WidthAndHeight;
        Content = new StatusWindow(nvrShellController, statusUpdater, channelsConfigReader, serverLoader);
        IssueReported += serverLoader.Report;
        IssueLogged += serverLoader.Report;
        _trayIconManager.ShowRequested += OnShowRequested;
        _trayIconManager.StopExitRequested += OnExitRequested;
        Loaded += ActivateWindow;
        Closing += StandaloneWindow_Closing;
        SourceInitialized += StandaloneWindow_SourceInitialized;
        _eventsExchange = new InterproccessEventsExchange("statuswndcexchange.bin");
        _eventsExchange.EventReceived += OnInterprocessEvent;
        _eventsExchange.StartListen();
        autoStartClient.AutoStartAsync();
    }
}
