using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gate.VideoBridge.Common;
using Gate.VideoBridge.Gui;
using Gate.VideoBridge.Gui.Settings;
using Gate.VideoBridge.Services;
using Strings = Localization.Strings;
using Application = System.Windows.Application;

namespace Gate.VideoBridge
{
    /// <summary>
    /// The gate video bridge: a tray program that opens live and archive video windows of its server's
    /// channels when the Observer asks over the contract of 065 (IObserverWindowService, at the address
    /// of the ObserverServiceUrl setting). It reads the configuration of the server its settings name,
    /// reads it again every ConfigCheckSeconds, and when it changed closes the windows and says so in a
    /// balloon of its tray icon. The tray menu opens the connection settings, closes the windows, exits.
    /// </summary>
    public static class WindowPresenterApp
    {
        /// <summary>
        /// What the bridge's service does for the Observer (its contract) and for the program.
        /// </summary>
        public interface IWindowPresenterProgram : IObserverWindowService
        {
            void ShowRealTimeWindow(Guid channelId, int observerProcessId);

            void CloseAllWindows();
        }

        [STAThread]
        public static int Main(string[] args)
        {
            var application = new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            ArchiveFramesReceiverFactory archiveFramesReceiverFactory = CreateConfigReaders();
            var service = new WindowPresenterService(new RtChannelsProvider(), archiveFramesReceiverFactory, Kostyl.ChannelsConfigReader,
                Kostyl.MultiServerConfigReader, new ArchiveIntervalsProvider());
            LoadConfig();

            ServiceHost host;
            try
            {
                host = StartObserverService(service, ConfigurationManager.AppSettings["ObserverServiceUrl"]);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "The Observer's service could not be opened");
                return 1;
            }

            Kostyl.TrayIcon = CreateTrayIcon(service, application);
            int checkSeconds = int.TryParse(ConfigurationManager.AppSettings["ConfigCheckSeconds"], out int seconds) ? seconds : 30;
            using (new System.Threading.Timer(state => CheckConfig(service), null, checkSeconds * 1000, checkSeconds * 1000))
            {
                application.Run();
            }

            Kostyl.TrayIcon.Dispose();
            host.Close();
            return 0;
        }

        /// <summary>
        /// Sets the readers of the configuration the bridge read last, which its windows take, and makes the
        /// frames receiver factory its archive windows play through (the client's: from the channel's server).
        /// </summary>
        public static ArchiveFramesReceiverFactory CreateConfigReaders()
        {
            Kostyl.ChannelsConfigReader = new ChannelsConfigReader(new BridgeConfigReader());
            Kostyl.MultiServerConfigReader = new MultiServerConfigReader();
            return new ArchiveFramesReceiverFactoryImpl(Kostyl.ChannelsConfigReader);
        }

        /// <summary>
        /// Opens the Observer's service (IObserverWindowService over net.tcp, one session per Observer
        /// connection) at the address.
        /// </summary>
        public static ServiceHost StartObserverService(IWindowPresenterProgram service, string address)
        {
            var host = new ServiceHost(service);
            host.AddServiceEndpoint(typeof(IObserverWindowService), new NetTcpBinding(SecurityMode.None), address);
            host.Open();
            Logger.Info("The Observer's service listens at " + address);
            return host;
        }

        /// <summary>
        /// Reads the configuration of the bridge's server and gives its channels their Observer indexes;
        /// true when it differs from the one read before. A server that can't be reached keeps the
        /// configuration read before.
        /// </summary>
        public static bool LoadConfig()
        {
            CommonConfig config;
            try
            {
                AuthInfo authInfo = ServerBridge.GetAuthInfo();
                AuthInfo.SetCurrent(authInfo);
                config = new ConfigProvider(ServerBridge.GetServerUrls(), authInfo).GetSingleUserConfig(ClientsConfigPriority.Main);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "The configuration of " + GateVideoBridgeSettings.Instance.ServerIp + ":" + GateVideoBridgeSettings.Instance.ServerPort + " was not read");
                return false;
            }

            CommonConfig previous = ClientConfigs.ClientCmnConfig;
            ClientConfigs.ClientCmnConfig = config;
            GateVideoBridgeSettings.Instance.AddCameraIndexes(config.ChannelsConfig.SecChannels.Select(channel => channel.Id));
            return previous.RevId != config.RevId || previous.TimeStamp != config.TimeStamp;
        }

        private static void CheckConfig(IWindowPresenterProgram service)
        {
            if (LoadConfig())
            {
                service.CloseAllWindows();
                Kostyl.ShowConfigurationChangedBalloonTip();
            }
        }

        private static NotifyIcon CreateTrayIcon(IWindowPresenterProgram service, Application application)
        {
            var menu = new ContextMenuStrip();
            menu.Items.Add(Strings.Plugins.Integration.Gate.GateVideoBridge.TrayContextMenu.Settings, null, (sender, args) => ShowSettings(service));
            menu.Items.Add(Strings.Plugins.Integration.Gate.GateVideoBridge.TrayContextMenu.CloseAllWindows, null, (sender, args) => service.CloseAllWindows());
            menu.Items.Add(Strings.Plugins.Integration.Gate.GateVideoBridge.TrayContextMenu.Exit, null, (sender, args) => application.Shutdown());
            return new NotifyIcon
            {
                Icon = System.Drawing.SystemIcons.Application,
                Text = Strings.Plugins.Integration.Gate.GateVideoBridge.ProgramName,
                BalloonTipTitle = Strings.Plugins.Integration.Gate.GateVideoBridge.ProgramName,
                ContextMenuStrip = menu,
                Visible = true
            };
        }

        private static void ShowSettings(IWindowPresenterProgram service)
        {
            var page = new ConnectionSettingsPage();
            page.CredentialsChanged += () => CheckConfig(service);
            new Window
            {
                Title = Strings.Plugins.Integration.Gate.GateVideoBridge.ProgramName,
                Content = page,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            }.Show();
        }

        /// <summary>The configuration the bridge read last.</summary>
        private sealed class BridgeConfigReader : ICommonConfigReader
        {
            public event Action ConfigOnServerChanged;

            public CommonConfig GetCommonConfig()
            {
                return ClientConfigs.ClientCmnConfig;
            }
        }
    }
}
