/*
 * Edits the connection settings held in GateVideoBridgeSettings.Instance. The constructor copies
 * them into the input boxes, and each lost-focus handler writes one value back and raises
 * CredentialsChanged only when it differs from the stored one. The check-connection button runs a
 * server-state query and a product-type comparison on a worker thread. It then reports one of
 * three outcomes in a message box: a connection error, a product mismatch, or a reachable server
 * with a line for its state.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Gardalor;
using Gardalor.ClientServer;
using Gate.VideoBridge.Common;
using Localization.Strings.Plugins.Integration.Gate;
using Gate.Common;
using Gardalor.ProductVersionCheck;
using Strings = Localization.Strings;


namespace Gate.VideoBridge.Gui.Settings
{
    /// <summary>
    /// Interaction logic for ConnectionSettingsPage.xaml
    /// </summary>
    public partial class ConnectionSettingsPage
    {
        /// <summary>
        /// The boxes are filled once here and never reread from the settings. Later comparisons in
        /// the lost-focus handlers are against the stored settings, not against what was shown at
        /// load.
        /// </summary>
        public ConnectionSettingsPage()
        {
            InitializeComponent();

            ServerAddress.Text = GateVideoBridgeSettings.Instance.ServerIp;
            ServerPort.Text = GateVideoBridgeSettings.Instance.ServerPort.ToString();
            UserName.Text = GateVideoBridgeSettings.Instance.UserName;
            Password.Password = GateVideoBridgeSettings.Instance.UserPassword;
        }

        /// <summary>
        /// Raised after any of the four values (user, password, address, port) is stored with a new
        /// value. Subscribers get no argument saying which one changed.
        /// </summary>
        public event Action CredentialsChanged;

        /// <summary>
        /// The wait cursor is set before the await and restored after it. The locals are captured
        /// by the worker lambda and written there, then read back here once the task completes.
        /// </summary>
        private async void CheckConnection(object sender, RoutedEventArgs e)
        {
            Cursor = Cursors.Wait;
            var isConnectionEstablished = false;
            var connectionResultMessage = string.Empty;
            var serverState = ServerStates.Unknown;
            ProductCheckResult productTypeCompareResult = null;

            await Task.Run(() =>
            {
                try
                {
                    serverState = ServerBridge.GetServerState();

                    productTypeCompareResult = GetProductTypeCompareResult();

                    // This is set only after both calls return, so an exception in either leaves
                    // it false. In that case only the exception message is shown, and
                    // productTypeCompareResult is not used.
                    isConnectionEstablished = true;
                }
                catch (Exception ex)
                {
                    connectionResultMessage = ex.Message;
                }
            });
            // Awaiting in a WPF event handler resumes on the UI thread's context, so the cursor
            // and the message boxes below run on the thread that owns the page.
            Cursor = Cursors.Arrow;

            if (!isConnectionEstablished)
            {
                MessageBox.Show(connectionResultMessage, Strings.Plugins.Integration.Gate.GateVideoBridge.Settings.ConnectionSettings.ConnectionChecking.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Even when the server answered, a failed product check is shown as an error with the
            // checker's own message, and the server state is not reported.
            if (productTypeCompareResult.IsSuccessful())
            {
                connectionResultMessage = GetConnectionResultMessage(serverState);

                MessageBox.Show(connectionResultMessage,
                    Strings.Plugins.Integration.Gate.GateVideoBridge.Settings.ConnectionSettings.ConnectionChecking.CheckConnectionDialogTitle,
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(productTypeCompareResult.GetMessage(), Strings.Plugins.Integration.Gate.GateVideoBridge.Settings.ConnectionSettings.ConnectionChecking.Error,
                   MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// The result always starts with the "server accessible" text; each listed state appends a
        /// newline and its own line. For example, LicenseError gives "accessible" + NewLine +
        /// "licence error". Any enum value not listed returns the accessible text alone.
        /// </summary>
        private static string GetConnectionResultMessage(ServerStates serverStates)
        {
            var message = Strings.Plugins.Integration.Gate.GateVideoBridge.Settings.ConnectionSettings.ConnectionChecking.ServerAccessible;

            switch (serverStates)
            {
                case ServerStates.Active:
                    return message + Environment.NewLine + Strings.Plugins.Integration.Gate.GateVideoBridge.Settings.ConnectionSettings.ConnectionChecking.ServerStateActive;
                case ServerStates.IncorrectServerConfiguration:
                    return message + Environment.NewLine + Strings.Plugins.Integration.Gate.GateVideoBridge.Settings.ConnectionSettings.ConnectionChecking.ServerStateIncorrectConfig;
                case ServerStates.LicenseError:
                    return message + Environment.NewLine + Strings.Plugins.Integration.Gate.GateVideoBridge.Settings.ConnectionSettings.ConnectionChecking.ServerStateLicenceError;
                case ServerStates.ArchiveFilesCorrupted:
                    return message + Environment.NewLine + Strings.Plugins.Integration.Gate.GateVideoBridge.Settings.ConnectionSettings.ConnectionChecking.ServerStateArchiveFilesCorrupted;
                case ServerStates.Unknown:
                    return message + Environment.NewLine + Strings.Plugins.Integration.Gate.GateVideoBridge.Settings.ConnectionSettings.ConnectionChecking.ServerStateUndefined;
                case ServerStates.NotConfigured:
                    return message + Environment.NewLine + Strings.Plugins.Integration.Gate.GateVideoBridge.Settings.ConnectionSettings.ConnectionChecking.ServerStateNotConfigured;
                case ServerStates.PortAlreadyUsed:
                    return message + Environment.NewLine + Strings.Plugins.Integration.Gate.GateVideoBridge.Settings.ConnectionSettings.ConnectionChecking.ServerStatePortAlreadyUsed;
                default:
                    return message;
            }
        }

        /// <summary>
        /// Uses the address and port last stored in the settings by the lost-focus handlers, not
        /// the text boxes directly. The ProxyHandler is disposed after reading the product type and
        /// version, before the comparison runs. The same productType is passed twice, alongside the
        /// server product type from ProductChecker and the program name. Network exceptions
        /// propagate to CheckConnection's catch.
        /// </summary>
        private static ProductCheckResult GetProductTypeCompareResult()
        {
            string productType;
            string version;
            var ip = NetHelper.GetUrl(GateVideoBridgeSettings.Instance.ServerIp, GateVideoBridgeSettings.Instance.ServerPort);

            var serverUrls = new ServerUrls(ip);
            var request = new ServerInfoRequest(serverUrls);
            using (var proxyHandler = new ProxyHandler(request))
            {
                productType = proxyHandler.GetProductType();
                version = proxyHandler.GetVersion();
            }

            var productTypeCompareResult =
                ProductChecker.GetInstance().CheckServerClientProductType(ProductChecker.GetServerProductType(), version, productType, productType, Strings.Plugins.Integration.Gate.GateVideoBridge.ProgramName);
            return productTypeCompareResult;
        }

        /// <summary>
        /// Each of the four lost-focus handlers follows this pattern: compare with the stored
        /// value, return if equal, otherwise store and raise the event. Leaving a box with its text
        /// unchanged raises nothing.
        /// </summary>
        private void OnUserBoxLostFocus(object sender, RoutedEventArgs e)
        {
            var newUserName = UserName.Text;

            if (GateVideoBridgeSettings.Instance.UserName == newUserName)
            {
                return;
            }

            GateVideoBridgeSettings.Instance.UserName = newUserName;
            CredentialsChanged?.Invoke();
        }

        private void OnPasswordBoxLostFocus(object sender, RoutedEventArgs e)
        {
            var newPassword = Password.Password;
            if (GateVideoBridgeSettings.Instance.UserPassword == newPassword)
            {
                return;
            }

            GateVideoBridgeSettings.Instance.UserPassword = newPassword;
            CredentialsChanged?.Invoke();
        }

        private void OnIpBoxLostFocus(object sender, RoutedEventArgs e)
        {
            var newIp = ServerAddress.Text;
            if (GateVideoBridgeSettings.Instance.ServerIp == newIp)
            {
                return;
            }

            GateVideoBridgeSettings.Instance.ServerIp = newIp;
            CredentialsChanged?.Invoke();
        }

        private void OnPortBoxLostFocus(object sender, RoutedEventArgs e)
        {
            // A failed parse leaves newPortParsed at 0. Text such as "abc", an empty box or a
            // number beyond the int range therefore stores port 0, and the event is raised if the
            // stored port was not already 0.
            int.TryParse(ServerPort.Text, out var newPortParsed);

            if (GateVideoBridgeSettings.Instance.ServerPort == newPortParsed)
            {
                return;
            }

            GateVideoBridgeSettings.Instance.ServerPort = newPortParsed;
            CredentialsChanged?.Invoke();
        }
    }
}
