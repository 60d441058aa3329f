using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// The content of the client's main window. ClientRun loads the client's plug-ins, signs in and shows
/// the channels the signed-in user has (by name); when the sign-in fails it shows why. ClientClose
/// tells the client host and ends the application.
/// </summary>
internal class ClientWindow : UserControl, IClientWindowContent
{
    private readonly IPluginLoader _pluginLoader;
    private readonly IChannelsConfigReader _channelsConfigReader;
    private readonly ClientAuthenticator _clientAuthenticator;
    private readonly TextBlock _status = new TextBlock { Margin = new Thickness(8) };
    private readonly ListBox _channels = new ListBox { Margin = new Thickness(8) };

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
        var panel = new DockPanel();
        DockPanel.SetDock(_status, Dock.Top);
        panel.Children.Add(_status);
        panel.Children.Add(_channels);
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
        var channelNames = _channelsConfigReader.GetAllConfigs().Select(config => config.ChDef.Name).ToList();
        _status.Text = channelNames.Count + " channels";
        _channels.ItemsSource = channelNames;
    }

    public void ClientClose(ClientCloseReason reason, ClientCloseOptions options)
    {
        AppLog.Info("Client closes: " + reason);
        ClientHost.BeforeClientClosed();
        if (options == ClientCloseOptions.AsyncEnd)
        {
            Dispatcher.BeginInvoke((Action)(() => Application.Current.Shutdown()));
        }
        else
        {
            Application.Current.Shutdown();
        }
    }
}
