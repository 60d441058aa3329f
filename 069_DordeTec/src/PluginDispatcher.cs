using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Gardalor;

/// <summary>
/// The shell's start as its App sees it: the application host (AppHostFactory) over the root module
/// (an installation handler) and the program (IApplicationBase). CreateMainWindow builds the services
/// and lets the program construct its window; RunAfterUiCreated runs the program, hands the command line
/// to the registered handlers, and calls back with the exit code when the program is terminated.
/// </summary>
public class PluginDispatcher
{
    private static PluginDispatcher _instance;
    private readonly IApplicationBase _application;
    private readonly StartupOptions _options;
    private readonly AppHostFactory _host;
    private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;
    private IServiceLocator _serviceLocator;

    private PluginDispatcher(IApplicationBase application, StartupOptions options, Func<IApplication, AppHostFactory> createHost)
    {
        _application = application;
        _options = options;
        _host = createHost(new HostedApplication(this));
    }

    public static PluginDispatcher Create<TModule>(IApplicationBase application, StartupOptions options)
        where TModule : ModuleBase, new()
    {
        _instance = new PluginDispatcher(application, options,
            hosted => AppHostFactory.Create<TModule>(hosted, new CommandLineArgs2(options.Args, options.IsGuiApplication)));
        return _instance;
    }

    public static PluginDispatcher GetInstance()
    {
        return _instance;
    }

    /// <summary>The dispatcher of the UI thread, where the dispatcher was created (of the thread that asks, before).</summary>
    public static Dispatcher GetDispatcher()
    {
        return _instance?._dispatcher ?? Dispatcher.CurrentDispatcher;
    }

    public AppTerminator AppTerminator { get; private set; }

    public ProcessFinder GetProcessFinder()
    {
        return _serviceLocator.Resolve<ServerContext>().GetProcessFinder();
    }

    /// <summary>Builds the services and constructs the program (its main window).</summary>
    public void CreateMainWindow()
    {
        _host.Start();
    }

    /// <summary>Runs the program, then dispatches the command line; runCompleted gets the exit code the program ends with.</summary>
    public void RunAfterUiCreated(Action<int> runCompleted)
    {
        AppTerminator.RegisterExitHandler(runCompleted);
        _application.Run(AppTerminator);
        CommandDispatcher.Dispatch(_options.Args);
    }

    public void Shutdown(int exitCode, string reason)
    {
        _host.Shutdown(reason + " (" + exitCode + ")");
    }

    private class HostedApplication : IApplication
    {
        private readonly PluginDispatcher _dispatcher;

        public HostedApplication(PluginDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public void Construct(IServiceLocator serviceLocator)
        {
            _dispatcher._serviceLocator = serviceLocator;
            _dispatcher.AppTerminator = serviceLocator.Resolve<AppTerminator>();
            _dispatcher._application.Construct(serviceLocator);
        }

        public void Run(IAppTerminator appTerminator)
        {
        }

        public void Release()
        {
            _dispatcher._application.Release();
        }
    }
}
