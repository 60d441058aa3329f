/*
 * Hosts the settings editor for one server in a window. Initialize stores the server id,
 * replication flag, config and credentials, titles the window with the address and port, and tries
 * to connect. Each attempt builds a new ServerSettingsEditor. Only when that editor has loaded
 * settings does it replace the panel's content and enlarge the window. TryConnectAgainCommand
 * repeats the attempt, so Initialize must run before the command is used. On closing, the editor
 * shown in the panel can veto the close.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Gardalor.Config;
using Gardalor.GUI;
using Strings = Localization.Strings;
namespace Configurator
{
    public partial class ServerSettingsWindow
    {
        private Guid _serverId;
        private bool? _isReplicationServer;
        private CommonConfig _config;
        private global::ServerCredentials _credentials;

        public ServerSettingsWindow()
        {
            InitializeComponent();
            // The command's parameter is ignored; each execution reruns TryConnect with the fields
            // stored by Initialize.
            TryConnectAgainCommand = new RelayCommand(TryConnectToServer);
        }

        public void Initialize(Guid serverId, bool? isReplicationServer, CommonConfig config , global::ServerCredentials credentials)
        {
            _credentials = credentials;
            _isReplicationServer = isReplicationServer;
            _serverId = serverId;
            _config = config;
            Title = string.Format(Strings.Configurator.ConfigStorage.ServerAddress, string.Format("{0}:{1}", credentials.Address, credentials.Port));
            TryConnect();
        }

        private void Window_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Assumes the panel holds at least one child. The cast yields null when that child is
            // not an editor, and the close then goes ahead.
            var settingsEditor = SelectActionTemplate.Children[0] as ServerSettingsEditor;
            if (settingsEditor != null)
            {
                e.Cancel = !settingsEditor.CanBeClosed;
            }
        }

        public static readonly DependencyProperty TryConnectAgainCommandProperty = DependencyProperty.Register("TryConnectAgainCommand", typeof(ICommand), typeof(ServerSettingsWindow), new PropertyMetadata(null));

        public ICommand TryConnectAgainCommand
        {
            get { return (ICommand)GetValue(TryConnectAgainCommandProperty); }
            set { SetValue(TryConnectAgainCommandProperty, value); }
        }

        private void TryConnectToServer(object sender)
        {
            TryConnect();
        }
        private void TryConnect()
        {
            var newEditor = new ServerSettingsEditor(_serverId, _credentials, _isReplicationServer, _config, false);
            // A null ServerSettings leaves the window as it was, so the user can retry through
            // TryConnectAgainCommand.
            if (newEditor.ServerSettings == null)
                return;
            this.SelectActionTemplate.Children.Clear();
            this.SelectActionTemplate.Children.Add(newEditor);
            // The window is resized only once an editor is shown.
            Height = 600;
            Width = 900;
        }
    }
}
