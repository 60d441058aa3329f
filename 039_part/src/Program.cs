using System;
using System.Windows;
using Gardalor;
using Gardalor.GUI;
using Gardalor.GUI.Themes;
using Gardalor.ConfigProviding;
using Gardalor.Config;
using Gardalor.ClientServer;
using Gardalor.GUI.Reports;
using Gardalor.GUI.Archive.Report;
using Gardalor.RealTimeFrameProviding;

internal class CommonConfigService : ICommonConfigController, ICommonConfigReader, IService
{
    public bool HaveCommonConfig
    {
        get { return currentCommonConfig != null; }
    }
    CommonConfig currentCommonConfig = null;
    public CommonConfig GetCommonConfig()
    {
        if(currentCommonConfig == null)
        {
            throw new CommonConfigNotFoundException();
        }

        return currentCommonConfig;
    }
    public void SetCommonConfig(CommonConfig commonConfig)
    {
        bool isCommonCcongigSet = (currentCommonConfig == null);
        CommonConfigChangingEventArgs eventArguments = new Gardalor.Config.CommonConfigChangingEventArgs(
            currentCommonConfig,
            commonConfig);
        if (CommonConfigChanging != null)
        {
            CommonConfigChanging(eventArguments);
        }

        if (eventArguments.CancelChange)
        {
            return;
        }

        this.currentCommonConfig = commonConfig;

        if (isCommonCcongigSet)
        {
            // первый коммонконфиг - не обновление!
            return;
        }

        OnConfigChanged();
    }

    public void OnConfigChangedCritical()
    {
        if (_configUpdateIsRunning)
        {
            return;
        }
        _configUpdateIsRunning = true;

        AppLog.Info("Перезагружаем клиент, т.к. конфигурация изменилась!");
        if (CommonConfigRestartRequired != null)
            CommonConfigRestartRequired();
    }

    bool _configUpdateIsRunning = false;

    public void OnConfigChanged()
    {
        if (_configUpdateIsRunning)
        {
            return;
        }
        _configUpdateIsRunning = true;

        // долгая операция без synchronized - получение конфигов по сети
        CommonConfig oldcommonConfig = this.currentCommonConfig;
        CommonConfig newCommonConfig = this.RequestNewCommonConfig();

        if (newCommonConfig == null)
        {
            _configUpdateIsRunning = false;
            return;
        }

        // назначаем каналы (а то в основном алгоритме строим старый LocalChannelsConfig!)
        AppLog.ForTag("ChannelsDeletedOrAddedInConfig").LogInfo("Попытка обновить общую конфигурацию без перезагрузки.");
        var localConfig = new LocalConfig();
        localConfig.Initialize(newCommonConfig);
        newCommonConfig.SetChannelsConfig(localConfig.ConstructLocalChannelsConfig(newCommonConfig.ChannelsConfig, true));

        if (DoChannelsMatchInConfigs(oldcommonConfig.ChannelsConfig, newCommonConfig.ChannelsConfig) == false)
        {
            AppLog.ForTag("ChannelsToServersBindingsChangedProcess").LogInfo("Не совпадают конфигурации каналов - нужна перезагрузка клиентов");

            _configUpdateIsRunning = false;
            OnConfigChangedCritical();
            return;
        }

        // если дошло сюда - то перезагрузка не нужна - просто обновляем конфигурацию

        this.currentCommonConfig = newCommonConfig;

        _configUpdateIsRunning = false;

        // оповещаем
        if (CommonConfigApplied != null)
        {
            CommonConfigApplied();
        }
    }
    public void ResetChangedConfigState()
    {
        _configUpdateIsRunning = false;
    }
    public event Action<CommonConfigChangingEventArgs> CommonConfigChanging;
    public event Action CommonConfigRestartRequired;
    public event Action CommonConfigApplied;
    public event Action ConfigOnServerChanged;

    public void SynchronizedBlock(Action action)
    {
        if (action == null)
            throw new System.ArgumentNullException("action");
        action();
    }

    private CommonConfig RequestNewCommonConfig() 
    {
        ClientCredentials providerSettings = ConfigClientFactory.CreateCredentials();
        CommonConfig oldcommonConfig = this.GetCommonConfig();
        // выполняем синхронно, т.к. для обновления после дисконнекта по таймауту можно подождать
        CommonConfig newCommonConfig = null;
        foreach (SecServer cfgServer in oldcommonConfig.Servers)
        {
            string providerUri = ConfigProviderEnvelopes.ConstructAddress(cfgServer.Ip, cfgServer.Port);
            try
            {
                ConfigProvider cp = new ConfigProvider(
                    providerUri,
                    providerSettings.CreateConfigProviderHashProvider(),
                    30000);
                newCommonConfig = cp.GetSingleUserConfig(ClientsConfigPriority.Main);
                break;
            }
            catch (ConfigProviderException)
            {
            }
        }

        return newCommonConfig;
    }

   	private bool DoChannelsMatchInConfigs(ChannelsConfig channelsConfigOld, ChannelsConfig channelsConfigNew)
	{
		// сравниваем списки каналов

		if (channelsConfigOld.SecChannelsCount != channelsConfigNew.SecChannelsCount)
		{
            AppLog.ForTag("ChannelsToServersBindingsChangedProcess").LogInfo(String.Format("Не совпадают количества каналов в конфигурациях (старая: {0}, новая: {1}) - нужна перезагрузка клиентов",
                channelsConfigOld.SecChannelsCount,
                channelsConfigNew.SecChannelsCount));
			return false;
		}
		foreach (SecChannel oldChannel in channelsConfigOld.SecChannels)
		{
			if (channelsConfigNew.GetChannel(oldChannel.Id) == null)
			{
                AppLog.ForTag("ChannelsToServersBindingsChangedProcess").LogInfo(String.Format("В новой конфигурации нет канала {0} из старой - нужна перезагрузка клиентов",
                    oldChannel.Id));
				return false;
			}
		}
		foreach (SecChannel newChannel in channelsConfigNew.SecChannels)
		{
			if (channelsConfigOld.GetChannel(newChannel.Id) == null)
			{
                AppLog.ForTag("ChannelsToServersBindingsChangedProcess").LogInfo(String.Format("В старой конфигурации нет канала {0} из новой конфигурации - нужна перезагрузка клиентов",
                    newChannel.Id));
				return false;
			}
		}
		return true;
	}

}

// регистрация модулей и сервисов клиента
internal class ClientServiceModule : ServiceModule
{
    public override void RegisterModules(ModuleRegistry modules, BindingContext context)
    {
        modules.Add<LoggingModule>();
        modules.Add<ConfigModule>();
        modules.Add<NetworkModule>();
        modules.Add<ChannelsModule>();
        modules.Add<ArchiveModule>();
        modules.Add<ReportsModule>();
        modules.Add<RealTimeModule>();
        modules.Add<GuiModule>();
        modules.Add<CommonConfigModule<CommonConfigService>>();
    }

    public override void RegisterServices(ServiceBinder services, BindingContext context)
    {
        services.Bind<IClientUnity, ClientUnity>();
        services.Bind<IMainThreadActionInvoker, MainThreadActionInvoker>();
        services.Bind<GUISDK.GuiEngine.IWindowPresenter, GUISDK.GuiEngine.WindowPresenter>();
        services.Bind<GUISDK.IUserInteractiveService, GUISDK.UserInteractiveService>();

        services.Bind<IReport, ArchiveReport>();

        services.Bind<IRtChannelsProvider, RtChannelsController>();
        services.Bind<IRtChannelsController, RtChannelsController>();

        SingleServerConfigReader serverConfigReader = new SingleServerConfigReader();
        services.BindInstance<ISingleServerConfigReader>(serverConfigReader);

        services.Bind<ICommonConfigController, CommonConfigService>();
    }
}

/// <summary>
/// Класс, который необходим для .NET приложений. 
/// </summary>
public class ClientApplication : System.Windows.Application
{
    volatile bool _applicationInitialized = false;
    IMcLogger m_logger = null;

    AppHostFactory _appHost = null;

    private bool _contentLoaded;

    void OnApplicationStartup(object sender, StartupEventArgs args)
    {
        SensorScreenHelper.FixWpfTabletSupportProblems();

        m_logger = AppLog.StartupLogger();

        try
        {
            if (!_applicationInitialized)
            {
                // применение кастомной конфигурации
                GuiSdkStyleDictionary.ApplyTemplates(System.Windows.Application.Current);
            }
            
            AppState.DisableExceptionHandling = true;

            this.Dispatcher.Thread.Name = "Main";

            ClientApplication2 application = new ClientApplication2();
            _appHost = AppHostFactory.Create<ClientServiceModule>(application, new CommandLineArgs2(args.Args, true));
            _appHost.Start();

            AppEvents.Raise(AppEventType.ApplicationStarted);

            _applicationInitialized = true;
        }
        catch (Exception ex)
        {
            m_logger.LogException(ex, "Ошибка инициализации.");
            AppExit.Exit(0);
        }
    }

    void OnApplicationDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
    {
        AppLog.Error(string.Format("Необработанное исключение.\n{0}", e.Exception));
        e.Handled = true;
    }

    void OnApplicationSessionEnding(object sender, SessionEndingCancelEventArgs e)
    {
        e.Cancel = e.ReasonSessionEnding != ReasonSessionEnding.Shutdown;

        //отказываем в закрытии при logoff
        if (e.ReasonSessionEnding == ReasonSessionEnding.Shutdown)
        {
            m_logger.LogInfo("Попытка закрытия сессии Windows. Разрешена.");                
            try
            {
                (System.Windows.Application.Current.MainWindow.Content as Gardalor.IClientWindowContent).ClientClose(ClientCloseReason.UserClosedClient,
                    ClientCloseOptions.AsyncEnd);
            }
            catch (NullReferenceException iee)
            {
                AppLog.Info("уведомляем  основной контрол о закрытии " + iee);
            }
        }
        else
        {
            m_logger.LogInfo("Попытка закрытия сессии Windows. Отказано.");
        }
    }

    void OnApplicationExit(object sender, ExitEventArgs e)
    {
        this._applicationInitialized = false;
        _appHost.Shutdown("");
        AppExit.Exit(0);
    }

    void OnApplicationActivated(object sender, System.EventArgs e)
    {
        if (!_applicationInitialized)
            return;

        m_logger?.LogInfo("Application activated.");
    }

    void OnApplicationDeactivated(object sender, System.EventArgs e)
    {
        if (!_applicationInitialized)
            return;

        m_logger?.LogInfo("Application deactivated.");
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public void InitializeComponent() {
        if (_contentLoaded) {
            return;
        }
        _contentLoaded = true;
        this.SessionEnding += new System.Windows.SessionEndingCancelEventHandler(this.OnApplicationSessionEnding);
        this.Startup += new System.Windows.StartupEventHandler(this.OnApplicationStartup);
        this.Exit += new System.Windows.ExitEventHandler(this.OnApplicationExit);
        this.Activated += new System.EventHandler(this.OnApplicationActivated);
        this.Deactivated += new System.EventHandler(this.OnApplicationDeactivated);
        this.DispatcherUnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(this.OnApplicationDispatcherUnhandledException);
        System.Uri resourceLocater = new System.Uri("/Client;component/app.xaml", System.UriKind.Relative);
        System.Windows.Application.LoadComponent(this, resourceLocater);
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [System.STAThreadAttribute()]
    public static void Main() {
        ClientApplication app = new ClientApplication();
        app.InitializeComponent();
        app.Run();
    }
}
