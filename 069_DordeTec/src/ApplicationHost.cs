/*
 * Builds and runs the standalone client host. Construct must run first: it reads the command-line
 * arguments, resolves services from the locator, sets up watchdog-aware session shutdown, and
 * wires a status updater, shell controller, plugin host, main window and guardian into fields. Run
 * then uses those fields to show the window, start the plugins and the guardian, and set _started.
 * The exit handler OnTerminating reads _started. Release tears the pieces down, logging each
 * failure instead of throwing it. Channel id queries are passed on to the plugin host.
 */
using System;
using System.Diagnostics;
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.GUI;
using Gardalor.Util;


internal class ApplicationHost : IApplicationBase, IChannelIdSource
{
  private IAuthorizator _authorizator;
  private NvrShellController _shellController;
  private PluginHost _pluginHost;
  private NvrGuardian _nvrGuardian;
  private TrayIconManager _trayIconManager;
  private ServerStatusUpdater _serverStatusUpdater;
  private StandaloneWindow _standaloneWindow;
  private InstanceController _instanceController;
  /// <summary>
  /// Set only as the last step of Run. OnTerminating polls it, so a clean exit requested while Run
  /// is still working waits for Run to finish.
  /// </summary>
  private bool _started;
  private ServerReservation _serverReservation;

  /// <summary>
  /// Delegates to the shell controller, so it is usable only after Construct has assigned
  /// _shellController.
  /// </summary>
  public bool IsNvrMode => _shellController.IsBrirarelShell;

  public void Construct(
    IServiceLocator serviceLocator)
  {
    CommandLineArgs commandLineArgs = CommandLineArgs.Create();
    ServerContext serverContext = serviceLocator.Resolve<ServerContext>();
    ProcessFinder processFinder = serverContext.GetProcessFinder();
    // The instance controller is created and initialized before any other service. Run later reads
    // its IsSecondaryInstance, and OnTerminating disposes it.
    _instanceController = new InstanceController(processFinder, commandLineArgs.ServerInstance, _logger);
    _instanceController.Initialize();
    _authorizator = serviceLocator.Resolve<IAuthorizator>();
    _serverReservation = serviceLocator.Resolve<ServerReservation>();
    ISingleServerConfigReader singleServerConfigReader = serviceLocator.Resolve<ISingleServerConfigReader>();
    ServerRegistry serverRegistry = serviceLocator.Resolve<ServerRegistry>();
    ChannelsProvider channelsProvider = serviceLocator.Resolve<ChannelsProvider>();
    AppTerminator appTerminator = serviceLocator.Resolve<AppTerminator>();
    IChannelsConfigReader channelsConfigReader = serviceLocator.Resolve<IChannelsConfigReader>();
    ServerLoader serverLoader = serviceLocator.Resolve<ServerLoader>();
    IServerReserving serverReserving = serviceLocator.Resolve<IServerReserving>();
    ISystemControlService systemControlService = serverContext.GetSystemControlService();
    // The NVR flag selects the shell controller mode, enables launch logging and prevents the
    // status window from being hidden.
    bool nvrFlag = commandLineArgs.NvrFlag;
    
      System.Windows.Application.Current.Dispatcher.Thread.Name = "Main";
      AppEnvironment.IsStandaloneMode = true;
      
      // Watchdog support is on only when a file named EnableWatchdog exists in the startup
      // directory. If the check throws, the error is logged and the flag stays false, so startup
      // continues without the watchdog.
      bool enableWatchdog = false;
      try {
        enableWatchdog = 
          System.IO.File.Exists(System.IO.Path.Combine(AppEnvironment.GetStartupPath(), "EnableWatchdog"));
      } catch (Exception ex) {
        ErrorReporter.LogError(ex, "Ошибка при проверки файла EnableWatchdog");
      } 
      SessionShutdownHandler.Setup(enableWatchdog, enableWatchdog ? new WatchDogObject() : null);
      
      _trayIconManager = new TrayIconManager();
      
      // The status updater polls this chain, where the holder wraps an adapter around a
      // ServerInfoSource built from the resolved config, registry, channel and reservation
      // services.
      var serverInfoGetter =
        new ServerInfoGetterHolder(new ServerInfoGetterAdapter(
          new ServerInfoSource(singleServerConfigReader, serverRegistry, channelsProvider, serverContext, serverReserving)));
      _serverStatusUpdater = new ServerStatusUpdater(serverContext.GetTimerFactory(), serverInfoGetter);
      _shellController =
        new NvrShellController(nvrFlag, _serverStatusUpdater, appTerminator, _authorizator, systemControlService);
      _pluginHost = new PluginHost();
      // The plugin host must be constructed here because Run and both channel-id methods call into
      // it.
      _pluginHost.Construct(serviceLocator);
      
      
      if (nvrFlag) {
        string launchParams = "Startup Mode NvrMode:=true\n";
        launchParams += $"CommandLine Args Length={Environment.GetCommandLineArgs().Length}\n";
        if (Environment.GetCommandLineArgs().Length > 0) {
          foreach (string commandLineArg in Environment.GetCommandLineArgs()) {
            launchParams += $"commandLine arg: {commandLineArg}";
          }
        }

        _logger.LogInfo(launchParams);
      }
      
      SessionShutdownHandler.Subscribe();
      var autoStartClient = new AutoStartClient(commandLineArgs);
      // A hide request from the command line counts only outside NVR mode. With nvrFlag set, the
      // status window is always shown.
      var hideStandaloneStatusWindow = !nvrFlag && commandLineArgs.HideStandaloneStatusWindow;
      _standaloneWindow = new StandaloneWindow(hideStandaloneStatusWindow, _shellController, _trayIconManager, _serverStatusUpdater,
        _authorizator, channelsConfigReader,  serverLoader, autoStartClient);
      System.Windows.Application.Current.MainWindow = _standaloneWindow;
      // Created last; the guardian reads the shell controller's IsNvrMode once, in its
      // constructor.
      _nvrGuardian = new NvrGuardian(_shellController, appTerminator, processFinder);
  }

  public void Run(AppTerminator appTerminator)
  {
    // The exit handler is registered before anything is shown, so a termination during the rest of
    // Run still disposes the instance controller.
    appTerminator.RegisterExitHandler(OnTerminating);
    _standaloneWindow.Show();
    if (AppEnvironment.IsFirstLaunch())
    {
      DemoDialogs.ShowSlides(_standaloneWindow);
      DemoDialogs.ShowDemoInfo(_standaloneWindow);
    }
    _pluginHost.Run(appTerminator);
    ErrorReporter.CriticalErrorHandler = OnCriticalError;
    // The guardian starts only in the primary instance and when no debugger is attached.
    // NvrGuardian.Start repeats the debugger check itself.
    if (!Debugger.IsAttached && !_instanceController.IsSecondaryInstance)
      _nvrGuardian.Start();
    _started = true;
  }

  /// <summary>
  /// Always disposes the instance controller. For a nonzero exit code it returns at once. For code
  /// 0 it blocks the calling thread, checking _started every 500 ms for up to 20000 ms. If Run has
  /// already finished, it leaves on the first check; otherwise it waits at most about 40 polls.
  /// </summary>
  private void OnTerminating(int exitCode)
  {
    _instanceController.Dispose();
    if (exitCode != 0)
      return;
    var stopwatch = System.Diagnostics.Stopwatch.StartNew();
    while (stopwatch.ElapsedMilliseconds < 20000L)
    {
      if (_started)
        break;
      System.Threading.Thread.Sleep(500);
    }
    stopwatch.Stop();
  }

  /// <summary>
  /// Reporting and releasing have separate try blocks, so a failed problem report still leads to
  /// Release after the 5-second pause.
  /// </summary>
  private void OnCriticalError()
  {
    try
    {
      ServerProblemReporter.Report(ServerProblems.HasServerProblems);
    }
    catch (Exception ex)
    {
      ErrorReporter.LogError(ex,  null);
    }
    try
    {
      ThreadUtils.SleepSmart(5000);
      Release();
    }
    catch (Exception ex)
    {
      ErrorReporter.LogError(ex, null);
    }
  }

  public void Release()
  {
    try
    {
      // The close is queued with BeginInvoke when off the UI thread, so ForceClose may run after
      // the disposals below.
      GUIcommon.BeginInvokeIfRequired(CloseWindow);
      try
      {
        _pluginHost.Release();
      }
      catch (Exception ex)
      {
        ErrorReporter.LogError(ex, "hn47yf847");
      }
      try
      {
        // The empty using block just disposes the tray icon manager; a null field is skipped
        // without an exception.
        using (_trayIconManager) { }
      }
      catch (Exception ex)
      {
        ErrorReporter.LogError(ex, "hkasw438thasekj");
      }
      _standaloneWindow.Dispose();
      _serverReservation.Dispose();
    }
    catch (Exception ex)
    {
      _logger.LogException(ex, "Application builder release fail.");
    }
  }

  int[] IChannelIdSource.GetChannelIds()
  {
    return _pluginHost.GetChannelIds();
  }

  int[] IChannelIdSource.GetExtraChannelIds()
  {
    return _pluginHost.GetExtraChannelIds();
  }

  /// <summary>
  /// The field initializer runs before Construct is called, so the logger is ready when Construct
  /// passes it to InstanceController.
  /// </summary>
  private readonly IMcLogger _logger = ErrorReporter.GetLogger();

  private void CloseWindow()
  {
    try
    {
      _standaloneWindow.ForceClose();
    }
    catch (Exception ex)
    {
      ErrorReporter.LogError(ex, "kdoskdosako");
    }
  }

 
}
