using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Configurator;
using Configurator.Common;
using Configurator.ConnectToServer;
using Configurator.MainMenu;
using Configurator.TabAutomation;
using Configurator.TabCameras;
using Configurator.TabCameras.TabAnalyze;
using Configurator.TabServers;
using Configurator.TabVideoAnalytics;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.GUI.Authentication;
using Gardalor.GUI.Security;
using Gardalor.SelfDiagnostics.Handler;
using GUISDK;
using GUISDK.GuiEngine;
using Server.Tests;
using Xunit;

/// <summary>
/// The configurator's start: the sign-in against the server program on 127.0.0.1 (its config storage),
/// which holds a config whose administrator "root" has the password "pw".
/// </summary>
public class StartTests : IDisposable
{
    private readonly TestServer _server;
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "cfgstart-" + Guid.NewGuid());
    private readonly UserAnswers _answers = UserAnswers.Create();
    private readonly Presenter _presenter = new Presenter();

    public StartTests()
    {
        var config = new CommonConfig { SuperUser = "system", SuperPass = "secret" };
        var administrators = new UserGroup { Id = Guid.NewGuid(), Name = "Administrators" };
        administrators.GrantRootPermissions();
        config.UserGroups.Add(administrators);
        config.Users.Add(new User { Id = Guid.NewGuid(), Name = "root", PassHash = MD5Helper.MD5HashWithCheckEmpty("pw"), Group = administrators });
        _server = new TestServer(new[] { typeof(StartTests).Assembly, typeof(UnblockServerRequestProcessor).Assembly, typeof(ServerArchive).Assembly }, config);
    }

    public void Dispose()
    {
        _server.Dispose();
        if (Directory.Exists(_folder))
            Directory.Delete(_folder, true);
    }

    /// <summary>The id the server runs as.</summary>
    private Guid ServerId => _server.Host.ServiceLocator.GetService<ISingleServerConfigReader>().TryGetServerId();

    /// <summary>As ConfiguratorConstructor.InitializeMainWindow builds the sign-in.</summary>
    private ConfiguratorStartWindowVm SignIn()
    {
        var history = new AuthHistoryController(new AuthHistoryPathProvider(_folder));
        var serverConnector = new ServerConnector();
        return new ConfiguratorStartWindowVm(new ServerAndStorageProblemsResolver(_answers.Service), _answers.Service, new AuthentificationGetter(_presenter),
            new AsyncServerConnector(serverConnector), serverConnector, new IssueRaiser(), history, _presenter,
            new ServerSslCertificateAcceptWindowPresenter(new ClientSideSslCertificateController(), _presenter));
    }

    private string[] CommandLine(string password) => new[] { "-server", "127.0.0.1", "-port", _server.Settings.Port.ToString(), "-user", "root", "-password", password };

    [Fact]
    public async Task SignInWithTheCommandLineHandsOnTheConfigOfTheServersStorage()
    {
        _server.Start();
        StartedConnectionParams started = null;
        var signIn = SignIn();
        signIn.ConnectWasSuccess += connection => started = connection;

        await signIn.ConstructAsync(CommandLineArgs.Parse(CommandLine("pw")));

        Assert.Equal(new[] { "root" }, started.Config.Users.Select(user => user.Name));
        Assert.Equal(new[] { ServerId }, started.Config.Servers.Select(server => server.Id));
        Assert.Equal(ServerId, started.ServerId);
        Assert.Equal(ServerId, started.StorageId);
        Assert.Equal(MD5Helper.MD5HashWithCheckEmpty("pw"), started.Credentials.AuthInfo.Password);
        Assert.Empty(_presenter.Dialogs);
    }

    [Fact]
    public async Task ABlockedServerIsUnblockedWhenTheUserAgreesAndARefusalAsksForOtherCredentials()
    {
        _server.Start();
        StartTestsTerminator.Restarts.Clear();
        string blocked = AppDataPaths.ServerBlockedFile();
        File.WriteAllText(blocked, "");
        _answers.Answer = true;
        bool connected = false, closed = false;
        var signIn = SignIn();
        signIn.ConnectWasSuccess += connection => connected = true;
        await signIn.ConstructAsync(CommandLineArgs.Parse(CommandLine("pw")));
        Assert.True(connected);
        Assert.False(File.Exists(blocked));
        Assert.Single(StartTestsTerminator.Restarts);

        File.WriteAllText(blocked, "");
        _answers.Answer = false;
        signIn.NeedClose += () => closed = true;
        await signIn.ConstructAsync(CommandLineArgs.Parse(CommandLine("pw")));
        Assert.True(File.Exists(blocked));
        Assert.Single(StartTestsTerminator.Restarts);
        Assert.Single(_presenter.Dialogs.OfType<SignInWindowVm>());
        Assert.True(closed);
    }

    /// <summary>Takes from the locator what ConfiguratorConstructor.Construct takes, without the windows.</summary>
    private class Probe : IApplicationConstructor
    {
        public readonly Dictionary<Type, object> Services = new Dictionary<Type, object>();
        public IServiceLocator Locator;
        public bool Ran;
        public bool Released;

        public void Construct(IServiceLocator serviceLocator)
        {
            Locator = serviceLocator;
            foreach (Type type in new[]
            {
                typeof(IClientConfigRootPathProvider), typeof(Gardalor.GUI.UserAuthenticationController), typeof(Gardalor.Archiving.ArchiveInfoService),
                typeof(FrameDecodingService), typeof(ProductTypeServicesProvider), typeof(CommonTools.HardwareProvider),
                typeof(Gardalor.GUI.VideoViewerWithMenu.RtFrameReconnectionStrategyBuilder), typeof(Gardalor.GUI.IGlobalRenderService),
                typeof(ProductEditionReader), typeof(Gardalor.Action_.IActionSettingsControlFactory), typeof(IChannelsConfigReader),
                typeof(IMultiServerConfigReader), typeof(ICommonConfigReader), typeof(IDecodedVideoProviderCreator),
                typeof(Gardalor.RealTimeFrameProviding.IRtChannelsProvider), typeof(ClientPluginToolSetCreator),
                typeof(Configurator.TrialLicensing.IPlateRecognitionTrialLicenseStorage), typeof(Gardalor.Archiving.IArchiveEventsReader),
                typeof(BotServiceProvider), typeof(BotUsersStorage), typeof(ClientSideSslCertificateController), typeof(HttpRequestsController),
                typeof(IVideoCardsInfoProvider), typeof(CloudUrlHolder), typeof(CloudServiceClient), typeof(ExternalSystemStorage),
                typeof(Gardalor.ExternalSystemSync.ExternalSystemInitializer), typeof(ISystemInfoProvider), typeof(Gardalor.GUI.ISdkGuiFabric),
                typeof(IWindowPresenter), typeof(ITimeZoneSettingsProvider), typeof(IBotUsersStorage), typeof(Gardalor.MessengerBotIntegration.Clients.IBotServiceClient)
            })
            {
                Services[type] = serviceLocator.GetService(type);
            }
        }

        public void Run(IApplicationTerminator appTerminator)
        {
            Ran = true;
        }

        public void Release()
        {
            Released = true;
        }
    }

    [Fact]
    public void TheConfiguratorModuleGivesEveryServiceTheConstructorTakes()
    {
        var probe = new Probe();
        var host = AppHostFactory.Create<ConfiguratorServiceModule>(probe, new CommandLineArgs2(new string[0], true));

        host.Start();
        host.Shutdown("test");

        Assert.All(probe.Services, pair => Assert.True(pair.Value != null, pair.Key.Name));
        Assert.IsType<ConfiguratorCommonConfigReader>(probe.Services[typeof(ICommonConfigReader)]);
        Assert.Same(probe.Services[typeof(BotServiceProvider)], probe.Services[typeof(Gardalor.MessengerBotIntegration.Clients.IBotServiceClient)]);
        Assert.Same(probe.Services[typeof(BotUsersStorage)], probe.Services[typeof(IBotUsersStorage)]);
        Assert.True(probe.Ran);
        Assert.True(probe.Released);
    }

    /// <summary>
    /// The step after the sign-in as ConfiguratorConstructor.OnConnectWasSuccess takes it, with the module's services: the
    /// editor opens on the received config with the tab the user's group may edit, and builds each other tab. (The
    /// constructor itself can't be loaded under Mono: its fields are WPF windows.)
    /// </summary>
    [Fact]
    public async Task TheEditorOpensOnTheConfigTheSignInReceivedAndBuildsItsTabs()
    {
        _server.Start();
        var probe = new Probe();
        var host = AppHostFactory.Create<ConfiguratorServiceModule>(probe, new CommandLineArgs2(CommandLine("pw"), true));
        host.Start();
        var locator = probe.Locator;
        var signIn = SignIn();
        CommonConfigEditorVm editor = null;
        signIn.ConnectWasSuccess += started =>
        {
            var config = started.Config;
            ConfigUpdater.UpdateConfig(config.ChannelsConfig.SecChannels);
            var reader = (ConfiguratorCommonConfigReader)locator.Get<ICommonConfigReader>();
            reader.SetCommonConfig(config);
            var user = config.FindUserByAuthInfo(started.Credentials.AuthInfo);
            var serverInfo = new ConfiguratorServerInfo(started.ServerId, started.Credentials, new ConfigChannelBindings(config.ChannelsBindings), new List<Guid>());
            var advancedConfigProvider = new AdvancedConfigProvider(new ServerUrls(started.Credentials.ServerUrl), started.Credentials.AuthInfo);
            var disabledFeatures = locator.Get<ProductTypeServicesProvider>().CreateChartData();
            var toolSet = new PluginClientToolSet(locator.Get<ClientPluginToolSetCreator>().CreatePluginHost(), locator.Get<Gardalor.Archiving.IArchiveEventsReader>(), reader,
                locator.Get<Gardalor.RealTimeFrameProviding.IRtChannelsProvider>(), new CommonTools.WpfImageResizer());
            var history = new AuthHistoryController(new AuthHistoryPathProvider(_folder));
            var factory = new ViewModelsFactory(config, signIn.ChannelsTestingStatusStorage, new AllDevicesInfo(), locator.Get<IChannelsConfigReader>().ServerForChannelResolver,
                new AnalystMapProvider(), reader, new Configurator.TabCameras.TabAnalyze.PluginSettings(config), new ChannelServerProvider(config, user), _presenter, false,
                locator.Get<Gardalor.RealTimeFrameProviding.IRtChannelsProvider>(), locator.Get<FrameDecodingService>(), disabledFeatures, _answers.Service, serverInfo,
                locator.Get<IChannelsConfigReader>(), locator.Get<BotServiceProvider>(), locator.Get<BotUsersStorage>(), signIn, history,
                new AuthenticationService(history, new ConfiguratorSelfDiagnostics()), started.StorageId, locator.Get<IDecodedVideoProviderCreator>(), toolSet,
                locator.Get<Gardalor.Action_.IActionSettingsControlFactory>(), user, advancedConfigProvider, started.CommonConfigCopyHolder, new ApplicationInfoProvider(true),
                _presenter, locator.Get<Configurator.TrialLicensing.IPlateRecognitionTrialLicenseStorage>(), locator.Get<CloudUrlHolder>(), locator.Get<CloudServiceClient>(),
                locator.Get<ExternalSystemStorage>());
            editor = new CommonConfigEditorVm(serverInfo, disabledFeatures, _answers.Service, signIn, started.CommonConfigCopyHolder, _presenter, advancedConfigProvider,
                new LicenseControllerProvider(LicenseControllerFabric.GetLoaderInstance()), false, new ServerSettingsModifier(), factory, new AnalystMapProvider(),
                locator.Get<ExternalSystemStorage>());
        };

        await signIn.ConstructAsync(CommandLineArgs.Parse(CommandLine("pw")));

        Assert.Equal(ConfigStages.Channels, editor.CurrentStage);
        Assert.IsType<ChannelsConfigEditorVm>(await OpenedEditor(editor));
        foreach (var tab in new[] { (ConfigStages.Servers, typeof(ServersConfigEditorVm)), (ConfigStages.Automation, typeof(AutomationVm)), (ConfigStages.VideoAnalytics, typeof(VideoAnalyticsVm)) })
        {
            editor.CurrentStage = tab.Item1;
            Assert.IsType(tab.Item2, await OpenedEditor(editor));
        }
        editor.Dispose();
        host.Shutdown("test");
    }

    [Fact]
    public void TheGroupsRightsChooseTheFirstTabAndTheTabsAJuniorAdminCantOpen()
    {
        var stages = new ConfigStagesCreator(null, null);
        var junior = new UserGroup { IsJuniorAdmin = true, CanConfigureServers = true };

        Assert.Equal(ConfigStages.Channels, stages.GetDefaultEditorStageForUser(new UserGroup { CanConfigureChannels = true }));
        Assert.Equal(ConfigStages.Servers, stages.GetDefaultEditorStageForUser(junior));
        Assert.Equal(ConfigStages.NoRights, stages.GetDefaultEditorStageForUser(new UserGroup()));
        Assert.Equal(new[] { ConfigStages.Channels, ConfigStages.ProfileGridTours, ConfigStages.Automation, ConfigStages.VideoAnalytics, ConfigStages.Plans, ConfigStages.ActiveDirectory },
            stages.GetDisabledStagesForUserGroup(junior).ToArray());
        Assert.Empty(stages.GetDisabledStagesForUserGroup(new UserGroup { IsAdmin = true }));
    }

    [Fact]
    public async Task ASignInTheServerRefusesShowsWhyAndAsksForOtherCredentials()
    {
        _server.Start();
        bool connected = false, closed = false;
        var signIn = SignIn();
        signIn.ConnectWasSuccess += connection => connected = true;
        signIn.NeedClose += () => closed = true;

        await signIn.ConstructAsync(CommandLineArgs.Parse(CommandLine("wrong")));

        Assert.False(connected);
        Assert.Equal(new[] { Localization.Strings.Configurator.ConfiguratorMain.WrongUserNameOrPassword }, _answers.Messages);
        Assert.Single(_presenter.Dialogs.OfType<SignInWindowVm>());
        Assert.True(closed);
    }

    /// <summary>The editor builds a tab on the thread pool (under load the automation tab takes seconds).</summary>
    private static async Task<ConfigEditorVm> OpenedEditor(CommonConfigEditorVm editor)
    {
        for (int i = 0; i < 600 && editor.CurrentEditorVm == null; i++)
            await Task.Delay(50);
        return editor.CurrentEditorVm;
    }

    /// <summary>The dialogs the sign-in opens, each closed with Cancel; the wait dialog shows nothing.</summary>
    private class Presenter : IWindowPresenter, IWaitDialog
    {
        public List<ViewModelWithOkCancelOptions> Dialogs { get; } = new List<ViewModelWithOkCancelOptions>();

        public bool ShowOkCancel(ViewModelWithOkCancelOptions viewModel, WindowPresenterOptions options)
        {
            Dialogs.Add(viewModel);
            return false;
        }

        public void Show(bool showLoadingIndicator = true) { }

        public void ShowAndRun(int countOfLongOperations, string firstOperationName, bool showLoadingIndicator = true, string defaultOperationDescription = "") { }

        public void Close() { }

        public void PrepareForLongOperations(int iterationCount, string mainOperationText = "") { }

        public void StartLongOperation(string text) { }

        public void Hide() { }

        public void ReShow() { }
    }
}

/// <summary>Keeps the restart the server asks for after it is unblocked, instead of ending the test run.</summary>
public class StartTestsTerminator : IService, IApplicationTerminator
{
    public static readonly List<string> Restarts = new List<string>();

    public void TerminateApplication(int exitCode, string reason)
    {
        lock (Restarts)
        {
            Restarts.Add(reason);
        }
    }
}
