/*
 * Sets up a local archive player. SelvoTraModule registers the sub-modules and the
 * interface-to-class mappings, and SelvoTraConstructor resolves those services and opens the main
 * window with them. Construct stores the dependencies and sets up the video viewer injector and
 * the current user context. Run then builds MainWindow from the stored fields, and Release
 * disposes the provider creator. The fields carry state between these calls, so Construct must run
 * before Run.
 */
namespace SelvoTra
{
    using System;

    using Gardalor.Archiving;
    using Gardalor.Config;
    using Gardalor.GUI;

    using GUISDK;
    using GUISDK.GuiEngine;
    using System.Windows;

    using Gardalor.GUI.Security.DigitalSignature;
    using Gardalor.GUI.Common.ClientConfig;

    using GUI = Gardalor.GUI;

    using ArchivePlayer;

    internal class SelvoTraConstructor : IApplicationConstructor
    {
        private Window _window;
        private IDecodedVideoProviderCreator _decodedVideoProviderCreator;
        private IArchiveIntervalsProvider _archiveIntervalsProvider;
        private IFrameDecodingService _frameDecodingService;
        private IArchiveFramesReceiverFabric _archiveFramesReceiverFabric;
        private ICommonConfigReader _commonConfigReader;
        private IChannelsConfigReader _channelsConfigReader;
        private IMultiServerConfigReader _multiServerConfigReader;
        private IUserInteractiveService _userInteractiveService;
        private ITimeZoneSettingsProvider _timeZoneSettingsProvider;
        private IWindowPresenter _windowPresenter;
        private IClientConfigsProvider _clientConfigsProvider;
        private IDigitalSignatureService _digitalSignatureService;
        private IArchiveExportService _archiveExportService;

        public void Construct(IServiceLocator serviceLocator)
        {
            _frameDecodingService = serviceLocator.Resolve<IFrameDecodingService>();
            _archiveFramesReceiverFabric = serviceLocator.Resolve<IArchiveFramesReceiverFabric>();
            _archiveIntervalsProvider = serviceLocator.Resolve<IArchiveIntervalsProvider>();

            _commonConfigReader = serviceLocator.Resolve<ICommonConfigReader>();

            _channelsConfigReader = serviceLocator.Resolve<IChannelsConfigReader>();

            _multiServerConfigReader = serviceLocator.Resolve<IMultiServerConfigReader>();

            _decodedVideoProviderCreator = serviceLocator.Resolve<IDecodedVideoProviderCreator>();

            _userInteractiveService = serviceLocator.Resolve<IUserInteractiveService>();
            _timeZoneSettingsProvider = serviceLocator.Resolve<ITimeZoneSettingsProvider>();
            _windowPresenter = serviceLocator.Resolve<IWindowPresenter>();
            _clientConfigsProvider = serviceLocator.Resolve<IClientConfigsProvider>();
            _digitalSignatureService = serviceLocator.Resolve<IDigitalSignatureService>();
            _archiveExportService = serviceLocator.Resolve<IArchiveExportService>();

            // These three services are used only by the injector call below, so they stay local
            // rather than becoming fields.
            var frameRepository = serviceLocator.Resolve<IFrameRepository>();
            var logger = serviceLocator.Resolve<ILogWriter>();
            var globalRenderService = serviceLocator.Resolve<IGlobalRenderService>();

            // The provider is created once here and handed to the shared injector, while the
            // creator is kept in a field so that Release can dispose it.
            var decodedVideoProviderFabric = _decodedVideoProviderCreator.CreateProvider();

            // The arguments are positional, so the four null entries must keep their slots if the
            // injector's parameter list changes.
            GUI.VideoViewerInitParamsDependencyInjector.InitSingleton(new GUI.VideoViewerInitParamsDependencyInjector(
                _frameDecodingService,
                _channelsConfigReader,
                decodedVideoProviderFabric,
                frameRepository,
                logger,
                globalRenderService,
                null,
                _archiveIntervalsProvider,
                null,
                null,
                null));

            // The current user context gets a FakeUserCredential and a User whose Group is a new
            // UserGroup. It is set during Construct, before Run creates the window.
            var currentUserCredential = new FakeUserCredential();
            var currentUser = new User
            {
                Group = new UserGroup()
            };
            CurrentUserContext.SetCurrentCredentialsAndUser(currentUserCredential, currentUser);

            UsageStatistics.RegisterEvent("StartArchiveLocalPlayer");
        }

        /// <summary>
        /// Every service argument below is read from fields that Construct fills, so calling Run
        /// first would pass nulls to MainWindow.
        /// </summary>
        public void Run(IApplicationTerminator appTerminator)
        {
            // appTerminator is cast directly to IAppTerminator, so a terminator that lacks that
            // interface throws InvalidCastException before any window exists.
            _window = new MainWindow(_frameDecodingService,
                                               _archiveIntervalsProvider,
                                               _archiveFramesReceiverFabric,
                                               (IAppTerminator)appTerminator,
                                               _commonConfigReader,
                                               _channelsConfigReader,
                                               _multiServerConfigReader,
                                               _userInteractiveService,
                                               _timeZoneSettingsProvider,
                                               _windowPresenter,
                                               _clientConfigsProvider,
                                               _digitalSignatureService,
                                               _archiveExportService);
            _window.Show();
        }

        /// <summary>
        /// The null-conditional skips disposal only when Construct never set the field, and a
        /// creator that is not IDisposable makes the direct cast throw.
        /// </summary>
        public void Release()
        {
            ((IDisposable)_decodedVideoProviderCreator)?.Dispose();
        }
    }

    /// <summary>
    /// Defines what the player's service locator can resolve: sub-modules for settings,
    /// multi-server, decoding, archive, common config, GUI and archive channels, plus direct
    /// interface mappings.
    /// </summary>
    internal class SelvoTraModule : ModuleBase
    {
        #region Overrides of ModuleBase

        public override void RegisterSubModules(IModuleRegistrator moduleRegistrator,
            IModuleEnvironment environment)
        {
            moduleRegistrator.RegisterModule<SettingsModule>();
            moduleRegistrator.RegisterModule<MultiServerModule>();

            moduleRegistrator.RegisterModule<VideoDecodingModule>();
            moduleRegistrator.RegisterModule<ArchiveModule>();

            // The common config module is registered with VirtualCommonConfigReader as its type
            // argument.
            moduleRegistrator.RegisterModule<CommonConfigModule<VirtualCommonConfigReader>>();

            moduleRegistrator.RegisterModule<GUI.GuiModule>();

            moduleRegistrator.RegisterModule<ArchiveChannelModule>();
        }

        public override void RegisterServices(IServiceRegistrator serviceRegistrator,
            IModuleEnvironment environment)
        {
            // Each call binds one interface to one class. ICellConfigsProvider is mapped to
            // DummyCellConfigsProvider here even though Construct never resolves it.
            serviceRegistrator.Register<IArchiveFramesReceiverFabric, LocalArchiveFramesReceiverFabric>();
            serviceRegistrator.Register<IArchiveIntervalsProvider, ArchiveIntervalsProvider>();
            serviceRegistrator.Register<IUserInteractiveService, UserInteractiveService>();
            serviceRegistrator.Register<IWindowPresenter, WindowPresenter>();

            serviceRegistrator.Register<IClientConfigsProvider, VirtualClientConfigProvider>();
            serviceRegistrator.Register<IDigitalSignatureService, DigitalSignatureService>();
            serviceRegistrator.Register<ITimeZoneSettingsProvider, TimeZoneSettingsProvider>();
            serviceRegistrator.Register<ICellConfigsProvider, DummyCellConfigsProvider>();
            serviceRegistrator.Register<IArchiveExportService, ArchiveExportService>();
        }

        #endregion Overrides of ModuleBase
    }
}
