/*
 * Hosts the client application. The constructor reads the command-line arguments and registers the
 * object with ClientHost. Construct pulls services from the locator and builds the plug-in tool
 * set, the client window and the borderless main window. Run shows that window, starts its content
 * and then starts the server manager, and Release tears the parts down. Construct must run before
 * Run and Release, which use the fields it sets. The list of subscriber ids is shared by
 * SubscribeSystemEvent and ReleaseSystemEventsSubscribers, and both lock on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding.Requests.Server.ArchiveInfo;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;
using GUISDK.Themes;
using GUISDK;
using GUISDK.Helpers;
using Localization.Strings;
using Localization.Strings.GardalorClient;

internal class ClientApplication2 : IApplication, IClientApplicationHost
{
    public ClientApplication2()
    {
        // Falls back to default arguments when Create returns null. A negative port is then
        // replaced by 8080, so later readers of ServerPort never see a negative value.
        _commandLineArgs = CommandLineArgs.Create() ?? new CommandLineArgs();
        if (_commandLineArgs.ServerPort < 0)
        {
            _commandLineArgs.ServerPort = 8080;
        }
        // Registers this object with ClientHost as soon as it exists, before Construct has built
        // any of its services.
        ClientHost.Register(this);
    }

    public void Construct(IServiceLocator serviceLocator)
    {
        var serverResolver = serviceLocator.GetService<Gardalor.Config.ConfigProviding.IServerForChannelResolver>();
        // The channel-to-server resolver is set on ToolSetSingleton before any of the objects
        // below are created.
        ToolSetSingleton.SetServerForChannelResolver(serverResolver);

        _serverManager = serviceLocator.GetService<IMultiServerManager>();
        _ucmManager = serviceLocator.GetService<IUcmManager>();
        _capabilityService = serviceLocator.GetService<ISdkCapabilityService>();
        _rtChannelsController = serviceLocator.GetService<IRtChannelsController>();
        _commonConfigController = serviceLocator.GetService<ICommonConfigController>();
        var guiFabric = serviceLocator.GetService<ISdkGuiFabric>();
        var pluginLoader = serviceLocator.GetService<IPluginLoader>();
        var clientGuiFabric = serviceLocator.GetService<IClientGuiFabric>();
        var videoGuiFabric = serviceLocator.GetService<IVideoGuiFabric>();
        var capabilityManager = serviceLocator.GetService<ICapabilityManager>();
        var layoutManager = serviceLocator.GetService<ISaveLayoutManager>();
        var multiServerManager = serviceLocator.GetService<IMultiServerManager>();
        var archiveDataSourceProvider = serviceLocator.GetService<IArchiveDataSourceProvider>();
        var outputsLayoutManager = serviceLocator.GetService<IOutputsLayoutManager>();
        var chanDataSourceProvider = serviceLocator.GetService<IChannelDataSourceProvider>();
        var mouseIdlingService = serviceLocator.GetService<IMouseIdlingService>();
        var clientDataFolders = serviceLocator.GetService<IClientDataFolders>();
        var globalRenderService = serviceLocator.GetService<IGlobalRenderService>();
        _channelsConfigReader = serviceLocator.GetService<IChannelsConfigReader>();
        var multiServerConfigReader = serviceLocator.GetService<IMultiServerConfigReader>();
        var serverEventsProvider = serviceLocator.GetService<IMultiServerEventsProvider>();
        var caps = serviceLocator.GetService<ISdkCapabilityService>();
        var iframeFilter = serviceLocator.GetService<IIframeFilter>();

        // This single channel serves as RealTimeSystemEventsChannel and also carries system events
        // that GenerateCoreEventOnServer sends to the server.
        _rtSystemEventsChannel = new ServerSystemEventsChannel(serviceLocator.GetService<IServerUrlsSet>());
        // Run subscribes to this authenticator's TranslationLicenceError event, and Release
        // disposes it.
        _clientAuthenticator = new ClientAuthenticator(_commandLineArgs, _commonConfigController, clientDataFolders, capabilityManager);

        var iframeReceiveService = caps.GetIFrameReceiveService();

        // Started here and stopped in Release.
        _specialIframeProvider = new SpecialIframeProvider();
        ((IStartable)_specialIframeProvider).Start();

        var archiveEventsReader = serverEventsProvider.GetArchiveEventsReader();
        // The window receives this filtered reader and also the plain _channelsConfigReader.
        var channelsConfigReaderWithIframeFilter = new ChannelsConfigReaderWithIframeFilter(iframeFilter, _channelsConfigReader);

        // Release disposes the tool set. The capability manager is also assigned as the plug-ins'
        // rights source.
        _plugins = new PluginClientToolSet(clientDataFolders.GetImgProvFactory(), archiveEventsReader, _commonConfigController, _rtChannelsController, new ImageResizeService());
        _plugins.PluginClientRights = capabilityManager;
        // The plug-ins' view models get the client's windows and dialogs in their [InjectableField] fields.
        var injectedServices = new object[] { serviceLocator.GetService<GUISDK.GuiEngine.IWindowPresenter>(), serviceLocator.GetService<IUserInteractiveService>() };
        // For each requested type, the injector returns the first of the two services that is an
        // instance of that type, or null when neither is. If both match, the window presenter wins
        // because it is listed first.
        FieldDependenciesInjectorProvider.SetDependenciesInjector(new FieldDependenciesInjector(type => injectedServices.FirstOrDefault(type.IsInstanceOfType)));
        var clientWindow = new ClientWindow(clientGuiFabric, pluginLoader, videoGuiFabric, layoutManager, multiServerManager,
            archiveDataSourceProvider,
            outputsLayoutManager, chanDataSourceProvider, mouseIdlingService, _ucmManager, iframeReceiveService, _plugins, capabilityManager, channelsConfigReaderWithIframeFilter, archiveEventsReader, _channelsConfigReader, _rtChannelsController, _rtChannelsController, _commonConfigController, _clientAuthenticator, _specialIframeProvider);

        // The window starts at the top-left corner with zero size and no border. Its title is
        // App.MainWindowTitle with the program name formatted into it.
        _mainWindow = new ClientMainWindow(clientWindow)
        {
            Top = 0,
            Left = 0,
            Height = 0,
            Width = 0,
            WindowStartupLocation = WindowStartupLocation.Manual,
            WindowStyle = WindowStyle.None,
            Title = string.Format(App.MainWindowTitle, App.ProgramName)
        };

        SdkGui.SdkGuiFabric = guiFabric;

        var authorizator = serviceLocator.GetService<IAuthorizator>();
        var flags = serviceLocator.GetService<IGeneralConfigParamsReader>();
        ConfigClientFactory.SetDependencies(authorizator, flags);
        VideoViewerInitParamsDependencyInjector.InitSingleton(new VideoViewerInitParamsDependencyInjector(videoGuiFabric, _channelsConfigReader, iframeReceiveService, _ucmManager, pluginLoader, globalRenderService, _plugins, outputsLayoutManager, multiServerConfigReader, archiveEventsReader, _rtChannelsController));
        // From here on, AppLog calls WorkDoneThreadFunc when it reports running out of memory.
        AppLog.OutOfMemoryHandler = WorkDoneThreadFunc;
        Application.Current.MainWindow = _mainWindow;
    }

    public void Run(IAppTerminator appTerminator)
    {
        // A licence error ends the application with exit code 0.
        _clientAuthenticator.TranslationLicenceError += delegate
        {
            appTerminator.TerminateApplication(0, "TranslationLicenceError");
        };
        this._mainWindow.Show();
        // The flag records a close that happens while the content is starting up, so that the
        // window is not made visible afterwards.
        this._mainWindow.Closed += delegate { _mainWindowCloseRequired = true; };
        // Starts the content that the window attached on load. OnLoaded also hid the window.
        this._mainWindow.RunClientContent();
        // The window becomes visible only if it has loaded and was not closed during
        // RunClientContent.
        if (this._mainWindow.IsLoaded && !_mainWindowCloseRequired)
        {
            this._mainWindow.Visibility = Visibility.Visible;
        }

        var archiveInfoRequestCreator = new ClientAppArchiveInfoRequestCreator();
        // The server manager is started last, with a fresh random id, the common-config getter and
        // the archive-info request creator.
        _serverManager.Start(Guid.NewGuid(), _commonConfigController.GetCommonConfig, archiveInfoRequestCreator);
    }

    public void Release()
    {
        // Announces a normal exit first, so that listeners hear it before subscriptions are
        // removed and services are stopped and disposed in the order below.
        AppEvents.FireApplicationExiting(ExitingReason.Normal);
        ReleaseSystemEventsSubscribers();
        _plugins?.Dispose();
        ((IStartable)_specialIframeProvider).Stop();
        ((IDisposable)_capabilityService)?.Dispose();
        _serverManager.Stop();
        ((IDisposable)_ucmManager).Dispose();
        _clientAuthenticator.Dispose();
        ActiveLineTracker.Reset();
    }

    private void WorkDoneThreadFunc()
    {
        try
        {
            // Waits 5000 ms before releasing. Any exception from Release is logged and does not
            // stop the steps that follow.
            ThreadUtils.SleepSmart(5000);
            Release();
        }
        catch (Exception ex)
        {
            AppLog.FireError(ex, "");
        }
        // This fires after Release has already announced a Normal exit, so listeners receive both
        // reasons.
        AppEvents.FireApplicationExiting(ExitingReason.OutOfMemory);
        // Invoke blocks this thread until the dialog has closed on the UI thread, and only then is
        // a reload attempted.
        Application.Current.Dispatcher.Invoke(ShowOutOfMemory);
        ClientReloadHelper.TryReloadClient(false);
    }

    #region Диспетчер системных событий

    /// <summary>Удаляет зарегистрированных подписчиков системных событий.</summary>
    private void ReleaseSystemEventsSubscribers()
    {
        lock (_systemEventsSubscribers)
        {
            // Each recorded id is unsubscribed from the channel, and the list is then emptied
            // under the same lock that SubscribeSystemEvent uses.
            foreach (var id in _systemEventsSubscribers)
            {
                ClientHost.RealTimeSystemEventsChannel.UnsubscribeEvents(id);
            }
            _systemEventsSubscribers.Clear();
        }
    }

    /// <summary>
    /// Subscribed in AfterClientCreated. Any UCM message resets the active line tracker.
    /// </summary>
    private void UcmEventHandler2(object sender, NewChannelEventEventArgs ea)
    {
        ActiveLineTracker.Reset();
    }

    private void FcmEventHandler2(object sender, NewChannelEventEventArgs ea)
    {
        ActiveLineTracker.Reset();
    }

    #endregion

    #region Члены IClientApplicationHost

    void IClientApplicationHost.AfterClientCreated(ClientCredentials arg)
    {
        // The active line comes from the credentials that the created client was given.
        ActiveLineTracker.SetActiveLine(arg.GetActiveLineId());

        // Both subscriber ids are fixed, so repeated calls replace the earlier subscription
        // instead of adding a second one.
        ClientHost.SubscribeSystemEvent(new Guid("{E2D8E09D-ACDF-47CD-8D20-3D85DF66F377}"),
            typeof(ServerUcmMessageEvent), UcmEventHandler2);
        ClientHost.SubscribeSystemEvent(new Guid("{1C936486-784B-4FDD-9E30-3ECCB2A3E570}"),
            typeof(ServerFcmMessageEvent), FcmEventHandler2);
    }

    void IClientApplicationHost.BeforeClientClosed()
    {
        // Clears the active line and removes all real-time channels before the client closes.
        ActiveLineTracker.Reset();
        _rtChannelsController.RemoveAllRtChannels();
    }
    void IClientApplicationHost.SubscribeSystemEvent(Guid subscriberId, Type systemEventType,
        NewChannelEventEventHandler handler)
    {
        lock (_systemEventsSubscribers)
        {
            // A known id is unsubscribed first, so each id has at most one subscription and never
            // appears twice in the list.
            if (_systemEventsSubscribers.Contains(subscriberId))
            {
                ClientHost.RealTimeSystemEventsChannel.UnsubscribeEvents(subscriberId);
                _systemEventsSubscribers.Remove(subscriberId);
            }

            if (handler == null)
            {
                return; // handler == null - просто отдписываемся
            }
            // подписываемся
            var selectiveGuids = SelectedItems<Guid>.CreateSelective(systemEventType.GUID);
            ClientHost.RealTimeSystemEventsChannel.SubscribeEvents(subscriberId,
                new SystemEventsSubscriber(selectiveGuids, handler));
            // The id is recorded so that ReleaseSystemEventsSubscribers can unsubscribe it later.
            _systemEventsSubscribers.Add(subscriberId);
        }
    }
    void IClientApplicationHost.GenerateCoreEventOnServer(CoreEvent coreEvent)
    {
        // System events go through the system events channel. Every other event is sent as a
        // command to the camera channel with the event's ChannelId.
        if (coreEvent.IsSystemEvent())
        {
            _rtSystemEventsChannel.GenerateSystemEventOnServer(coreEvent);
        }
        else
        {
            var rtChan = _rtChannelsController.GetRealTimeCameraChannel(coreEvent.ChannelId);
            // When no real-time channel exists for that id, the event is dropped without error.
            rtChan?.ExecCommand(new GenerateEventCommand(coreEvent), true);
        }
    }

    #endregion

    [SuppressMessage("Microsoft.MSInternal", "CA905:TypeNamesShouldNotOverlap", MessageId = "Gardalor.CommandLineArgs")]
    readonly private CommandLineArgs _commandLineArgs;

    CommandLineArgs IClientApplicationHost.CommandLineArgsObj
    {
        get
        {
            return _commandLineArgs;
        }
    }

    private IMultiServerManager _serverManager;
    private IUcmManager _ucmManager;
    private ISdkCapabilityService _capabilityService;
    private IRtChannelsController _rtChannelsController;
    private ICommonConfigController _commonConfigController;
    private ClientAuthenticator _clientAuthenticator;
    // системные (общие) события старых серверов
    private ISystemEventsGeneratorHost _rtSystemEventsChannel;
    private IChannelsConfigReader _channelsConfigReader;
    private SpecialIframeProvider _specialIframeProvider;
    private PluginClientToolSet _plugins;
    /// <summary>
    /// Ids of the active system event subscriptions. The list also serves as the lock object for
    /// changing it.
    /// </summary>
    readonly private List<Guid> _systemEventsSubscribers = new List<Guid>();
    IRealTimeSystemEventsChannel IClientApplicationHost.RealTimeSystemEventsChannel { get { return _rtSystemEventsChannel; } }

    private ClientMainWindow _mainWindow;
    /// <summary>
    /// Set by the main window's Closed handler, which Run registers.
    /// </summary>
    private bool _mainWindowCloseRequired;

    private void ShowOutOfMemory()
    {
        TextBlock tb = new TextBlock { Style = StyleDictionary.DarkMediumTextBlockStyle, Text = App.OutOfMemoryEx };


        // Builds a dialog with the out-of-memory text and a warning icon. ShowDialog blocks until
        // the dialog is closed.
        AutoCloseDialog dlg = new AutoCloseDialog(Strings.Common.DialogTitle, tb, System.Drawing.SystemIcons.Warning, 20,
                                true, Strings.Common.DialogOkValue, Strings.Common.DialogNoValue, true);
        dlg.ShowDialog();
    }
}
