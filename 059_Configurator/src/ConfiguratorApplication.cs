using System;
using System.Windows;
using Gardalor;

namespace Configurator
{
    /// <summary>
    /// The configurator program: the WPF application whose start builds the configurator's services
    /// (ConfiguratorServiceModule) in the application host and runs ConfiguratorConstructor (Construct,
    /// Run); the host's shutdown at the application's exit calls Release.
    /// </summary>
    public class ConfiguratorApplication : Application
    {
        private AppHostFactory _appHost;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            _appHost = AppHostFactory.Create<ConfiguratorServiceModule>(new ConfiguratorConstructor(), new CommandLineArgs2(e.Args, true));
            _appHost.Start();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            _appHost?.Shutdown("The configurator is closed");
            base.OnExit(e);
        }

        [STAThread]
        public static void Main()
        {
            new ConfiguratorApplication().Run();
        }
    }
}
