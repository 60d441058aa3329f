using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.Reports;
using Gardalor.RealTimeFrameProviding;
using GUISDK.Reports;

/// <summary>
/// The content of the client's main window. ClientRun loads the client's plug-ins, signs in and shows
/// the channels the signed-in user has (by name), the plug-ins' menu entries active for the user and
/// their reports; when the sign-in fails it shows why. A chosen channel is shown in the live viewer
/// (with the plug-ins' overlays), a chosen report with its settings, its build button and its result.
/// ClientClose tells the client host and ends the application.
/// </summary>
internal class ClientWindow : UserControl, IClientWindowContent
{
    private readonly IPluginLoader _pluginLoader;
    private readonly IChannelsConfigReader _channelsConfigReader;
    private readonly ClientAuthenticator _clientAuthenticator;
    private readonly PluginClientToolSet _plugins;
    private readonly PluginScreens _pluginScreens;
    private readonly TextBlock _status = new TextBlock { Margin = new Thickness(8) };
    private readonly Menu _menu = new Menu();
    private readonly ListBox _channels = new ListBox { Margin = new Thickness(8), DisplayMemberPath = "ChDef.Name" };
    private readonly ListBox _reports = new ListBox { Margin = new Thickness(8) };
    private readonly RtViewer _viewer = new RtViewer();
    private readonly DockPanel _reportView = new DockPanel { Visibility = Visibility.Collapsed };
    private readonly Button _buildReport = new Button { Margin = new Thickness(8), HorizontalAlignment = HorizontalAlignment.Left };
    private readonly ContentControl _reportSettings = new ContentControl();
    private readonly ContentControl _reportPresentation = new ContentControl();
    private readonly ContentControl _fullScreen = new ContentControl { Visibility = Visibility.Collapsed };

    public ClientWindow(IClientGuiFabric clientGuiFabric, IPluginLoader pluginLoader, IVideoGuiFabric videoGuiFabric,
        ISaveLayoutManager layoutManager, IMultiServerManager multiServerManager, IArchiveDataSourceProvider archiveDataSourceProvider,
        IOutputsLayoutManager outputsLayoutManager, IChannelDataSourceProvider channelDataSourceProvider, IMouseIdlingService mouseIdlingService,
        IUcmManager ucmManager, IIFrameReceiveService iframeReceiveService, PluginClientToolSet plugins, ICapabilityManager capabilityManager,
        IChannelsConfigReader channelsConfigReaderWithIframeFilter, IArchiveEventsReader archiveEventsReader, IChannelsConfigReader channelsConfigReader,
        IRtChannelsProvider rtChannelsProvider, IRtChannelsController rtChannelsController, ICommonConfigController commonConfigController,
        ClientAuthenticator clientAuthenticator, SpecialIframeProvider specialIframeProvider)
    {
        _pluginLoader = pluginLoader;
        _channelsConfigReader = channelsConfigReaderWithIframeFilter;
        _clientAuthenticator = clientAuthenticator;
        _plugins = plugins;
        // The plug-ins open the client's reports through the window that shows them.
        _pluginScreens = new PluginScreens(pluginLoader.PluginHost, plugins, new FullScreenController(_fullScreen, true));
        plugins.InteractionController = _pluginScreens;
        _pluginScreens.ReportOpened += ShowReport;
        _viewer.ApplySettings(new RtViewerSettings { ShowPlugins = true, UseContextMenu = true });
        _channels.SelectionChanged += delegate { ShowChannel(); };
        _reports.SelectionChanged += delegate { OpenChosenReport(); };
        _buildReport.Click += delegate { BuildReport(); };

        DockPanel.SetDock(_buildReport, Dock.Top);
        DockPanel.SetDock(_reportSettings, Dock.Top);
        _reportView.Children.Add(_buildReport);
        _reportView.Children.Add(_reportSettings);
        _reportView.Children.Add(_reportPresentation);
        var panel = new DockPanel();
        DockPanel.SetDock(_menu, Dock.Top);
        DockPanel.SetDock(_status, Dock.Top);
        DockPanel.SetDock(_channels, Dock.Left);
        DockPanel.SetDock(_reports, Dock.Left);
        panel.Children.Add(_menu);
        panel.Children.Add(_status);
        panel.Children.Add(_channels);
        panel.Children.Add(_reports);
        panel.Children.Add(new Grid { Children = { _viewer, _reportView, _fullScreen } });
        Content = panel;
    }

    public void ClientRun()
    {
        _pluginLoader.LoadPlugins();
        try
        {
            _clientAuthenticator.Authenticate();
        }
        catch (Exception ex)
        {
            AppLog.FireError(ex, "Sign-in failed");
            _status.Text = ex.Message;
            return;
        }
        var channels = _channelsConfigReader.GetAllConfigs().ToList();
        _status.Text = channels.Count + " channels";
        _channels.ItemsSource = channels;
        _reports.ItemsSource = _pluginScreens.ReportTypes.Select(PluginScreens.GetReportName).ToList();
        foreach (IClientPluginMenuItem menuItem in _pluginScreens.GetActiveMenuItems())
        {
            var entry = new MenuItem { Header = menuItem.Header };
            entry.Click += delegate { menuItem.ShowWindow(_plugins); };
            _menu.Items.Add(entry);
        }
    }

    public void ClientClose(ClientCloseReason reason, ClientCloseOptions options)
    {
        AppLog.Info("Client closes: " + reason);
        _pluginScreens.CloseReport();
        _viewer.Dispose();
        ClientHost.BeforeClientClosed();
        if (options == ClientCloseOptions.AsyncEnd)
        {
            Dispatcher.BeginInvoke(() => Application.Current.Shutdown());
        }
        else
        {
            Application.Current.Shutdown();
        }
    }

    private void ShowChannel()
    {
        var channel = (ChannelConfig)_channels.SelectedItem;
        _viewer.GoToChannel(channel?.ChDef.Id ?? Guid.Empty);
        _reportView.Visibility = Visibility.Collapsed;
        _viewer.Visibility = Visibility.Visible;
    }

    /// <summary>The report chosen in the list is opened, unless it is the one open (a plug-in opened it).</summary>
    private void OpenChosenReport()
    {
        Type reportType = _reports.SelectedIndex < 0 ? null : _pluginScreens.ReportTypes[_reports.SelectedIndex];
        if (reportType != null && reportType != _pluginScreens.OpenedReport?.GetType())
        {
            _pluginScreens.OpenReport(reportType, null);
        }
    }

    private void ShowReport(IPluginReport report)
    {
        _reports.SelectedIndex = _pluginScreens.ReportTypes.ToList().IndexOf(report.GetType());
        _buildReport.Content = report.ButtonReportText;
        // A report that replaces its settings (another database chosen) may replace its presentation too.
        Action showControls = () =>
        {
            _reportSettings.Content = report.GetSettingsControl();
            _reportPresentation.Content = report.IsReportContentScrollDisabled
                ? report.GetPresentationControl()
                : new ScrollViewer { Content = report.GetPresentationControl() };
        };
        showControls();
        report.SettingsChanged += showControls;
        _viewer.Visibility = Visibility.Collapsed;
        _reportView.Visibility = Visibility.Visible;
        if (report.IsAutoBuildReportAtStartup)
        {
            BuildReport();
        }
    }

    /// <summary>A report whose settings don't allow a build says why.</summary>
    private async void BuildReport()
    {
        try
        {
            _status.Text = string.Empty;
            await _pluginScreens.BuildReportAsync();
        }
        catch (ReportBuildingException ex)
        {
            _status.Text = ex.Message;
        }
        catch (OperationCanceledException)
        {
        }
    }
}
