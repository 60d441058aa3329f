/*
 * Shows the settings of one configured server in a window. Initialize stores its inputs, finds the
 * server by id in the config, points a clone of the credentials at that server's address and calls
 * TryConnect. TryConnect builds a ServerSettingsEditor and, only when the editor yields settings,
 * puts it in SelectActionTemplate and enlarges the window. Otherwise the current content stays,
 * and TryConnectAgainCommand repeats the attempt with the same stored fields. Closing is blocked
 * while the shown editor reports it cannot be closed without applying its settings.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.Network;
using GUISDK;
using GUISDK.Helpers;
using Localization;

namespace Configurator.TabServers
{
    public partial class ServerSettingsWindow
    {
        /// <summary>
        /// Registered as a dependency property so the XAML can bind to it; its value is null until
        /// the constructor assigns the relay command.
        /// </summary>
        public static readonly DependencyProperty TryConnectAgainCommandProperty = DependencyProperty.Register("TryConnectAgainCommand",
            typeof(ICommand), typeof(ServerSettingsWindow), new PropertyMetadata(null));

        /// <summary>
        /// Команда "соединиться" снова.
        /// </summary>
        public ICommand TryConnectAgainCommand
        {
            get => (ICommand)GetValue(TryConnectAgainCommandProperty);
            set => SetValue(TryConnectAgainCommandProperty, value);
        }

        private bool? _isReplicationServer;
        private DisabledFeaturesInfo _disabledFeaturesInfo;
        private IUserInteractiveService _userInteractiveService;
        private CommonConfig _config;
        private Guid _serverId;
        private ServerCredentials _credentials;
        private ExternalSystemStorage _externalSystemStorage;

        public ServerSettingsWindow()
        {
            InitializeComponent();
            // The command only calls TryConnect, which reads the fields set in Initialize, so it
            // relies on Initialize having run first.
            TryConnectAgainCommand = new RelayCommand(TryConnectToServer);
        }
        /// <summary>
        /// Получает параметры авторизации, нужные для просмотра настроек сервера
        /// </summary>
        public void Initialize(Guid serverId, bool? isReplicationServer, CommonConfig config, ServerCredentials credentials,
            DisabledFeaturesInfo disabledFeaturesInfo, IUserInteractiveService userInteractiveService, ExternalSystemStorage externalSystemStorage)
        {
            Owner = AncestorHelper.FindActiveWindow();
            _disabledFeaturesInfo = disabledFeaturesInfo;
            _userInteractiveService = userInteractiveService;
            // Host and Port below are written to the object returned by Clone, not to the
            // credentials argument.
            _credentials = credentials.Clone();
            _isReplicationServer = isReplicationServer;
            _config = config;
            _serverId = serverId;
            _externalSystemStorage = externalSystemStorage;
            var server = config.Servers.FirstOrDefault(a => a.Id == serverId);
            // With no matching server the fields stay stored, but no connection is tried and the
            // title is not set.
            if (server == null)
                return;

            _credentials.Host = server.Ip;
            // The port follows the protocol of the passed credentials. For a server with Port 8080
            // and SslPort 8443, SSL connects to 8443 and any other protocol connects to 8080.
            _credentials.Port = _credentials.NetworkProtocol == NetworkProtocol.SSL ? server.SslPort : server.Port;
            // The title always shows Port, even when the connection uses SslPort.
            Title = string.Format(Strings.Configurator.ConfigStorage.ServerAddress, string.Format("{0}:{1}", server.Ip, server.Port));
            TryConnect();
        }

        private void Window_OnClosing(object sender, CancelEventArgs e)
        {
            // Only an editor shown as the first child can veto closing; any other content lets the
            // window close.
            if (!(SelectActionTemplate.Children[0] is ServerSettingsEditor serverSettingsEditor))
                return;
            e.Cancel = !serverSettingsEditor.CanBeClosedWithoutApplyingSettings();
        }
        private void TryConnectToServer(object sender)
        {
            TryConnect();
        }
        private void TryConnect() 
        {
            var settingsEditor = new ServerSettingsEditor(_credentials, _isReplicationServer, _config, _disabledFeaturesInfo, _serverId, _userInteractiveService, _externalSystemStorage);
            if (settingsEditor.ServerSettings == null)
                return;

            SelectActionTemplate.Children.Clear();
            SelectActionTemplate.Children.Add(settingsEditor);
            Height = 660;
            Width = 964;
        }
        private void CloseWindow(object sender, RoutedEventArgs e)
        {
            Close();
        }

    }
}
