/*
 * Builds the configurator application and wires it together. Construct takes services from the
 * service locator and sets process-wide static hooks for SSL, HTTP, the video player, the plug-in
 * host and field injection. It also starts self-diagnostics and the login history, then creates
 * and shows the main window. The start window's view model handles connecting, and each successful
 * connection runs OnConnectWasSuccess. That method disposes the previous editor and trial-license
 * updater and builds fresh ones from the received config. Run starts the archive info service,
 * Release tears the main parts down, and closing the window is intercepted once an editor exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.Extensions;
using Gardalor.Config.ConfigProviding;
using Gardalor.Config.Logging;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding.Requests.Server.ArchiveInfo;
using Gardalor.ExternalSystemSync;
using Gardalor.GUI;
using Gardalor.GUI.Authentication;
using Gardalor.GUI.Security;
using Gardalor.RealTimeFrameProviding;
using Common;
using CommonTools;
using Configurator.Common;
using Configurator.ConnectToServer;
using Configurator.MainMenu;
using Configurator.TabApplying;
using Configurator.TabCameras;
using Configurator.TabCameras.TabAnalyze;
using Configurator.TabPlans;
using Configurator.TabServers.ExternalSystemSync.FileSystem;
using Configurator.TrialLicensing;
using GUI;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Controls;
using GUISDK.Helpers;
using GUISDK.Plugins;
using Localization.Strings.Configurator;
using Attribute = System.Attribute;
using Application = System.Windows.Application;
using PluginSettings = Configurator.TabCameras.TabAnalyze.PluginSettings;
using ConfiguratorMain = Configurator.MainMenu.ConfiguratorMain;
using System.Windows.Interop;
using System.Net.Http;
using System.ComponentModel;
using Gardalor.SelfDiagnostics.Handler;
using Gardalor.GUI.VideoViewerWithMenu;

namespace Configurator
{
    /// <summary>
    /// Строит объекты во всем конфигураторе
    /// </summary>
    internal class ConfiguratorConstructor : IApplicationConstructor
    {
        /// <summary>
        /// Common config reader. On connection it is cast to ConfiguratorCommonConfigReader to
        /// receive the new config, and Run passes its GetCommonConfig method to the archive info
        /// service as the config source.
        /// </summary>
        private ICommonConfigReader _commonConfigReader;
        private McStyledWindow      _mainWindow;
        /// <summary>
        /// Start window view model. Its ConnectWasSuccess, IsActiveChanged and NeedClose events are
        /// handled here, and it is also handed to the editor and the view models factory.
        /// </summary>
        private ConfiguratorStartWindowVm _mainWindowVm;
        /// <summary>
        /// Parsed command line. InitializeMainWindow reads it for debug detection, OnClosing reads
        /// the smoke-test flag, and ConstructAsync receives it.
        /// </summary>
        private CommandLineArgs           _cmdArgs;
        /// <summary>
        /// Registered as a listener of self-diagnostics before it starts, and passed to the start
        /// window view model.
        /// </summary>
        private IssueRaiser _issueRaiser;
        private IDecodedVideoProviderCreator        _decodedVideoProviderCreator;
        private ArchiveInfoService                  _archiveInfoService;
        private ConfiguratorSelfDiagnostics         _configuratorSelfDiagnostics;
        private AuthHistoryController               _authHistoryController;
        private FrameDecodingService                _frameDecodingService;
        private PluginClientToolSet                 _pluginClientToolSet;
        private IRtChannelsProvider                 _rtChannelsProvider;
        private IChannelsConfigReader               _channelsConfigReader;
        private IWindowPresenter                    _windowPresenter;
        /// <summary>
        /// Editor for the currently connected server. It stays null until the first successful
        /// connection, and OnClosing lets the window close freely while it is null.
        /// </summary>
        private CommonConfigEditorVm                _editorVm;
        private IActionSettingsControlFactory       _actionSettingsControlFactory;
        private BotServiceProvider                  _botServiceProvider;
        private BotUsersStorage                     _botUsersStorage;
        private ClientSideSslCertificateController _clientSideSslCertificateController;

        private IPlateRecognitionTrialLicenseStorage _plateRecognitionTrialLicenseStorage;
        /// <summary>
        /// Recreated on every successful connection; the previous instance is disposed first.
        /// </summary>
        private PlateRecognitionTrialLicenseBackgroundUpdater _plateRecognitionTrialLicenseBackgroundUpdater;

        private IMultiServerConfigReader             _multiServerConfigReader;

        private ProductEditionReader _productEditionReader;

        #region MonitoringMap
        private CloudUrlHolder _cloudUrlHolder;
        private CloudServiceClient _cloudServiceClient;
        #endregion MonitoringMap

        private ExternalSystemStorage _extrnalSystemStorage;

        /// <summary>
        /// Receives the current user's credentials after each successful connection.
        /// </summary>
        private UserAuthenticationController userAuthenticationController;

        private IVideoCardsInfoProvider _videoCardsInfoProvider;

        /// <summary>
        /// Takes services, sets statics, starts diagnostics and history, and only then builds the
        /// window. Being async void, it hands control back to its caller at the first await that
        /// does not complete synchronously.
        /// </summary>
        public async void Construct(IServiceLocator serviceLocator)
        {
            var configPath = serviceLocator.Get<IClientConfigRootPathProvider>().ConfigPaths;
            
            userAuthenticationController = serviceLocator.Get<UserAuthenticationController>();

            _archiveInfoService = serviceLocator.Get<ArchiveInfoService>();
            _frameDecodingService = serviceLocator.Get<FrameDecodingService>();
            var productTypeServicesProvider = serviceLocator.Get<ProductTypeServicesProvider>();
            var hardwareProvider = serviceLocator.Get<HardwareProvider>();
            var rtFrameReconnectionStrategyBuilder = serviceLocator.Get<RtFrameReconnectionStrategyBuilder>();
            var globalRenderService = serviceLocator.Get<IGlobalRenderService>();
            _productEditionReader = serviceLocator.Get<ProductEditionReader>();
            _actionSettingsControlFactory = serviceLocator.Get<IActionSettingsControlFactory>();
            _channelsConfigReader = serviceLocator.Get<IChannelsConfigReader>();
            _multiServerConfigReader = serviceLocator.Get<IMultiServerConfigReader>();
            _commonConfigReader = serviceLocator.Get<ICommonConfigReader>();
            _decodedVideoProviderCreator = serviceLocator.Get<IDecodedVideoProviderCreator>();
            _rtChannelsProvider = serviceLocator.Get<IRtChannelsProvider>();

            var clientPluginToolSetCreator = serviceLocator.Get<ClientPluginToolSetCreator>();
            _plateRecognitionTrialLicenseStorage = serviceLocator.Get<IPlateRecognitionTrialLicenseStorage>();
            var channelConfigReader = _channelsConfigReader;
            // The player gets a provider made by CreateWithoutQueue, while the field keeps the
            // original creator for the plans editor, the view models factory and Release.
            var decodedVideoProviderCreator = _decodedVideoProviderCreator.CreateWithoutQueue();
            var filtersReader = serviceLocator.Get<IArchiveEventsReader>();

            // Сервисы ботов
            _botServiceProvider = serviceLocator.Get<BotServiceProvider>();
            _botUsersStorage = serviceLocator.Get<BotUsersStorage>();

            // SSL сертификат
            _clientSideSslCertificateController = serviceLocator.Get<ClientSideSslCertificateController>();
            // Static controllers, so SSL over TCP and HTTP handlers created anywhere later use
            // them; they are set before any server connection is attempted.
            SslOverTcp.SetSslCertificateController(_clientSideSslCertificateController);
            MyHttpClientHandler.BaseController = serviceLocator.Get<HttpRequestsController>();

            _videoCardsInfoProvider = serviceLocator.Get<IVideoCardsInfoProvider>();

            #region MonitoringMap
            _cloudUrlHolder = serviceLocator.Get<CloudUrlHolder>();
            _cloudServiceClient = serviceLocator.Get<CloudServiceClient>();
            #endregion MonitoringMap

            
            // Forces software rendering for the whole process at start; ChangeRenderModeIfNeeded
            // may switch it after a connection.
            RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;

            // Интерфейс аргументов командной строки
            _cmdArgs = CommandLineArgs.Create();

            // Системная инспекция конфигуратора.
            _configuratorSelfDiagnostics = new ConfiguratorSelfDiagnostics();
            _issueRaiser = new IssueRaiser();
            // The listener is registered before Start, so issues found at startup reach it.
            _configuratorSelfDiagnostics.RegisterListener(_issueRaiser);
            _configuratorSelfDiagnostics.Start();

            // Сервис истории входов
            var authHistoryPathProvider = new AuthHistoryPathProvider(configPath);
            _authHistoryController = new AuthHistoryController(authHistoryPathProvider);
            // History is loaded and encryption initialized before the controller is handed to the
            // authentication service and the start window view model.
            _authHistoryController.LoadServersHistory();
            _authHistoryController.InitializeEncryption();

            _extrnalSystemStorage = serviceLocator.Get<ExternalSystemStorage>();

            { // ExternalSystem
                var extraSystemInitializer = serviceLocator.Get<ExternalSystemInitializer>();
                // Makes the file system settings panel factory available under the manual
                // mirroring kind name.
                extraSystemInitializer.Subscribe(ManualMirroringExternalSystemInfo.KindName, new FileSystemSettingsControlFactory());
            }

            // настроить плеер видео
            var dto = new VideoViewerInitParamsDependencyInjector(_frameDecodingService, channelConfigReader,
                decodedVideoProviderCreator, rtFrameReconnectionStrategyBuilder,
                hardwareProvider, globalRenderService, null, null,
                _multiServerConfigReader, filtersReader, _rtChannelsProvider);

            // Stores these dependencies globally, so video viewers created later in the
            // configurator use them.
            VideoViewerInitParamsDependencyInjector.InitSingleton(dto);


            // инициализируем доповсеместное средство для GUI плагинов 
            var systemInfoProvider = serviceLocator.Get<Gardalor.Config.ISystemInfoProvider>();
            // The host is cast to PluginHost below, and the session, the external systems and
            // their settings factories are all read from that concrete type.
            var pluginHost = clientPluginToolSetCreator.CreatePluginHost();
            // The analytics tab and reports read the loaded plug-ins from the session.
            ConfiguratorSession.GetInstance().PluginHost = (PluginHost)pluginHost;
            // The outside systems the plug-ins registered join the synchronization list with their settings panels.
            foreach (KeyValuePair<Guid, string> system in ((PluginHost)pluginHost).ExternalSystems)
            {
                // Systems without a settings factory are skipped. For example, with two systems
                // and a factory for only one, only that one is registered.
                if (((PluginHost)pluginHost).ExternalSystemSettingsControlFactories.TryGetValue(system.Key, out IExternalSystemSettingsControlFactory factory))
                {
                    _extrnalSystemStorage.Register(new ExternalSystemInfo(system.Key, system.Value), factory);
                }
            }
            _pluginClientToolSet = new PluginClientToolSet(pluginHost, filtersReader, _commonConfigReader,
                _rtChannelsProvider, new WpfImageResizer(), systemInfoProvider);

            // Static properties, so PlansEditorForHeatmapKostyl can reach the plug-in toolset,
            // channels reader, video provider creator and real-time channels without constructor
            // arguments.
            PlansEditorForHeatmapKostyl.PluginClientTool = _pluginClientToolSet;    
            PlansEditorForHeatmapKostyl.ChannelsConfigReader = _channelsConfigReader;
            PlansEditorForHeatmapKostyl.DecodedVideoProviderCreator = _decodedVideoProviderCreator;
            PlansEditorForHeatmapKostyl.RtChannelsProvider = _rtChannelsProvider;

            // инициализируем доступ к GUI-шным элементам в плагине
            SdkGui.SdkGuiFabric = serviceLocator.Get<ISdkGuiFabric>();
            // Each call of the factory builds a new RtViewer for the region selector.
            RegionSelector.VideoViewerFactory = () => new RtViewer();

            ActionHostFactory.Initialize(_commonConfigReader);

            _windowPresenter = serviceLocator.Get<IWindowPresenter>();

            // The view models get the configurator's services in their [InjectableField] fields.
            var injectedServices = new object[] { _windowPresenter, new UserInteractiveService(), serviceLocator.Get<ITimeZoneSettingsProvider>(),
                _rtChannelsProvider, _frameDecodingService, _commonConfigReader, _actionSettingsControlFactory };
            // The resolver returns the first entry that is an instance of the requested type, or
            // null if none matches. A request for IWindowPresenter gets _windowPresenter, and if a
            // type matched two entries, the earlier one would win.
            FieldDependenciesInjectorProvider.SetDependenciesInjector(new FieldDependenciesInjector(type => injectedServices.FirstOrDefault(type.IsInstanceOfType)));

            await InitializeMainWindow(productTypeServicesProvider);
        }

        /// <summary>
        /// Creates the window, its view model and their event handlers, shows the window, then lets
        /// the view model start connecting.
        /// </summary>
        private async Task InitializeMainWindow(ProductTypeServicesProvider productTypeServicesProvider)
        {
            ConfiguratorResourceHelper.SetResourcesForApplication();

            // True only when server, a nonzero port and user all come from the command line. For
            // example, server and user given with port 0 give false.
            bool isDebug = !string.IsNullOrEmpty(_cmdArgs?.Server) && _cmdArgs.ServerPort != 0 && !string.IsNullOrEmpty(_cmdArgs.User);
            var applicationInfoProvider = new ApplicationInfoProvider(isDebug);

            _mainWindow = new McStyledWindow()
            {
                IsBlackoutEffectEnabled = true,
            };

            BlueStyleSingleton.Instance.UseBlueHeader = true;

            // The title starts with the Monoblock edition and is replaced after connection with
            // the edition from the product edition reader.
            _mainWindow.Title = GetTitleOnWindow(ProductEditions.Monoblock);
            var configuratorMain = new ConfiguratorMain();
            _mainWindow.Content = configuratorMain;
            MaximizeWindow();

            var userInteractiveService = new UserInteractiveService();
            var serverAndStorageProblemsResolver = new ServerAndStorageProblemsResolver(userInteractiveService);
            var authentificationGetter = new AuthentificationGetter();
            var serverConnector = new ServerConnector();
            var asyncServerConnector = new AsyncServerConnector(serverConnector);
            var authenticationService = new AuthenticationService(_authHistoryController, _configuratorSelfDiagnostics);
            var waitDialog = new WaitDialogWithoutAction();

            var serverSslCertificateAcceptWindowPresenter = new ServerSslCertificateAcceptWindowPresenter(_clientSideSslCertificateController, _windowPresenter);
            _mainWindowVm = new ConfiguratorStartWindowVm(serverAndStorageProblemsResolver, userInteractiveService, authentificationGetter,
                asyncServerConnector, serverConnector, _issueRaiser, _authHistoryController, waitDialog, serverSslCertificateAcceptWindowPresenter);
            // The handler captures these locals, so every connection reuses the same main control,
            // interactive service and authentication service.
            _mainWindowVm.ConnectWasSuccess += (startedConnectionParams) => OnConnectWasSuccess(
                    productTypeServicesProvider, startedConnectionParams, applicationInfoProvider,
                    configuratorMain, userInteractiveService, authenticationService);

            // When asked to show, shows the window if it is hidden and restores the taskbar entry.
            // A request to hide hides the window and closes its owned windows.
            _mainWindowVm.IsActiveChanged += (isVisible) =>
            {
                // Showing calls Show only when the window is hidden, then restores the taskbar
                // entry.
                if (isVisible)
                {
                    if (!_mainWindow.IsVisible)
                        _mainWindow.Show();
                    _mainWindow.ShowInTaskbar = true;

                    return;
                }

                _mainWindow.Hide();
                _mainWindow.ShowInTaskbar = false;
                // Owned windows are closed after the main window is hidden.
                CloseChildWindows();
            };

            _mainWindow.Closing += OnClosing;

            _mainWindowVm.NeedClose += () =>
            {
                _mainWindow.Close();
            };

            _mainWindow.DataContext = _mainWindowVm;

            // The window is shown before ConstructAsync runs, so connection dialogs appear over a
            // visible window.
            _mainWindow.Show();
            await _mainWindowVm.ConstructAsync(_cmdArgs);
        }

        /// <summary>
        /// Without an editor, or in a smoke test, the window closes normally. Otherwise closing is
        /// cancelled before the first await, because the Closing event finishes when the handler
        /// yields. The app shuts down only if the editor reports it can be closed; otherwise the
        /// window stays open.
        /// </summary>
        private async void OnClosing(object sender, CancelEventArgs e)
        {
            if (_editorVm == null)
                return;

            if (_cmdArgs.IsSmokeTest)
            {
                return;
            }

            e.Cancel = true;
            if (await _editorVm.CanBeClosed())
            {
                Application.Current.Shutdown();
            }
        }

        private void OnConnectWasSuccess(ProductTypeServicesProvider productTypeServicesProvider, StartedConnectionParams startedConnectionParams,
            ApplicationInfoProvider applicationInfoProvider, ConfiguratorMain configuratorMain, UserInteractiveService userInteractiveService,
            AuthenticationService authenticationService)
        {
            var config = startedConnectionParams.Config;
            var storageId = startedConnectionParams.StorageId;

            // Channels are updated before the config is stored in the reader and used for the view
            // models.
            ConfigUpdater.UpdateConfig(config.ChannelsConfig.SecChannels);

            var configuratorCommonConfigReader = _commonConfigReader as ConfiguratorCommonConfigReader;
            // The config is stored only when the reader is a ConfiguratorCommonConfigReader.
            // Otherwise nothing is set, and the factory receives null for that reader.
            configuratorCommonConfigReader?.SetCommonConfig(config);

            var serverId = startedConnectionParams.ServerId;
            var credentials = startedConnectionParams.Credentials;                                 
            var commonConfigCopyHolder = startedConnectionParams.CommonConfigCopyHolder;

            userAuthenticationController.SetCurrentUserInfo(credentials);

            _mainWindow.Title = GetTitleOnWindow(_productEditionReader.ProductEdition);

            var channelBindings = new ConfigChannelBindings(config.ChannelsBindings.DeepClone());

            var channels = config.ChannelsConfig.SecChannels.Select(a => a.Id).ToList();
            var serverUrls = new ServerUrls(credentials.ServerUrl);
            var serverInfo = new ConfiguratorServerInfo(serverId, credentials, channelBindings, channels);
            var advancedConfigProvider = new AdvancedConfigProvider(serverUrls, credentials.AuthInfo);

            var pluginSettings = new PluginSettings(config);
            // A server id of Guid.Empty marks a new configuration.
            var isNewConfig = (startedConnectionParams.ServerId == Guid.Empty);

            // The previous editor and updater are disposed before replacements are built.
            _editorVm?.Dispose();
            _plateRecognitionTrialLicenseBackgroundUpdater?.Dispose();
            // Collect, wait for finalizers, collect again: objects whose finalizers ran after the
            // first pass are reclaimed by the second.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            // A new config uses its first user, and First throws if Users is empty. Otherwise the
            // user is found by the credentials' auth info.
            var user = isNewConfig ? config.Users.First() : config.FindUserByAuthInfo(credentials.AuthInfo);
            var channelServerProvider = new ChannelServerProvider(config, user);

            // The channels reader gives the resolver of the servers its channels are bound to.
            var cmdViewModelsFactory = new ViewModelsFactory(config, _mainWindowVm.ChannelsTestingStatusStorage, new AllDevicesInfo(),
                _channelsConfigReader.ServerForChannelResolver, new AnalystMapProvider(), configuratorCommonConfigReader, pluginSettings, channelServerProvider, _windowPresenter,
                isNewConfig, _rtChannelsProvider, _frameDecodingService, productTypeServicesProvider.CreateChartData(),
                userInteractiveService, serverInfo, _channelsConfigReader, _botServiceProvider, _botUsersStorage, _mainWindowVm, _authHistoryController,
                authenticationService, storageId, _decodedVideoProviderCreator, _pluginClientToolSet, _actionSettingsControlFactory,
                user, advancedConfigProvider, commonConfigCopyHolder, applicationInfoProvider, new WaitDialogWithoutAction(), _plateRecognitionTrialLicenseStorage,
                _cloudUrlHolder, _cloudServiceClient, _extrnalSystemStorage);

            // The editor receives its own chart data from a second CreateChartData call, separate
            // from the factory's.
            _editorVm = new CommonConfigEditorVm(serverInfo, productTypeServicesProvider.CreateChartData(), userInteractiveService,
                _mainWindowVm, commonConfigCopyHolder, _windowPresenter, advancedConfigProvider,
                new LicenseControllerProvider(LicenseControllerFabric.GetLoaderInstance()), isNewConfig, new ServerSettingsModifier(),
                cmdViewModelsFactory, new AnalystMapProvider(), _extrnalSystemStorage);

            _plateRecognitionTrialLicenseBackgroundUpdater = new PlateRecognitionTrialLicenseBackgroundUpdater(
                _multiServerConfigReader, _plateRecognitionTrialLicenseStorage);

            // The change detector starts from this config before the page is shown.
            _editorVm.StartSettingsChangeDetector(config);
            _plateRecognitionTrialLicenseBackgroundUpdater.UpdateInBackground();

            ((IConfiguratorMain)configuratorMain).ShowCommonConfigEditorPage(config, credentials, serverId, _editorVm);

            // Runs after the editor page is shown, on every connection.
            ChangeRenderModeIfNeeded();

            // Runs after every connection, not only in smoke tests.
            MarkAndStopSmokeTest(config);
        }

        /// <summary>
        /// Failures are logged and not thrown, so the editor page stays usable.
        /// </summary>
        private void ChangeRenderModeIfNeeded()
        {
            try
            {
                var renderModeChanger = new RenderModeSwitcher(_videoCardsInfoProvider);
                renderModeChanger.ChangeRenderModeIfNeeded();
            }
            catch (Exception e)
            {
                Logger.LogError(e, "Error while changing render mode, 4A6D5AF5-38F4-4D38-BB1D-9DF5DEFEA48E");
            }
        }

        /// <summary>
        /// ConfigNotNull is set only for a non-null config, Connected is always set, and then the
        /// log is flushed.
        /// </summary>
        private static void MarkAndStopSmokeTest(CommonConfig cmnConfig)
        {
            if (cmnConfig != null)
                LogSource.SetState(VersionParameter.Configurator.ConfigNotNull);

            LogSource.SetState(VersionParameter.Configurator.Connected);

            LogSource.Flush();
        }

        /// <summary>
        /// Errors while closing owned windows are logged, so hiding the main window still
        /// completes.
        /// </summary>
        private void CloseChildWindows()
        {
            try
            {
                // Закрыть все дочерние окна
                foreach (Window ownedWindow in _mainWindow.OwnedWindows)
                {
                    ownedWindow.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "An error occurred while trying to close all child windows");
            }
        }

        /// <summary>
        /// Sizing switches to manual so maximizing is not overridden by content size. The window
        /// cannot shrink below 960 by 728.
        /// </summary>
        private void MaximizeWindow()
        {
            _mainWindow.SizeToContent = SizeToContent.Manual;
            _mainWindow.WindowState = WindowState.Maximized;
            _mainWindow.ResizeMode = ResizeMode.CanResizeWithGrip;
            _mainWindow.MinHeight = 728;
            _mainWindow.MinWidth = 960;
        }
        
        /// <summary>
        /// A new GUID is made on each call, and the method group passed lets the service call
        /// GetCommonConfig whenever it needs the config. Startup errors are logged and not thrown.
        /// </summary>
        public void Run(IApplicationTerminator appTerminator)
        {
            try
            {
                IArchiveInfoRequestCreator requestCreator = new ClientAppArchiveInfoRequestCreator();
                _archiveInfoService.Start(Guid.NewGuid(), _commonConfigReader.GetCommonConfig, requestCreator);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "Error when starting archive info service");
            }
        }

        /// <summary>
        /// Stops diagnostics, closes the main window, disposes the video provider creator, then
        /// disposes the updater if one was created.
        /// </summary>
        public void Release()
        {
            _configuratorSelfDiagnostics?.Dispose();
            _mainWindow.Close();
            _decodedVideoProviderCreator.Dispose();
            _plateRecognitionTrialLicenseBackgroundUpdater?.Dispose();
        }

        /// <summary>
        /// Combines the given edition, the localized config storage name and a fixed version string
        /// into the program name.
        /// </summary>
        private string GetTitleOnWindow(ProductEditions productEdition)
        {
            return ProgramVersionProvider.GetProgramName(
                productEdition,
                Localization.Strings.Configurator.ConfigStorage.ConfName,
                "3.6.81");
        }

       
    }
}
