/*
 * Opens modal dialogs for binding a system and for editing one server's settings, each owned by
 * the window that is active when the dialog opens, and asks a server for its info. Exceptions from
 * that info request are turned into a null result. The methods share no state: every call builds
 * its own window or connector and returns when the dialog closes or the request ends.
 */
using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.Authentication;
using Gardalor.Network;
using Configurator.Common;
using Configurator.TabServers.ListServers;
using GUISDK;

namespace Configurator.TabServers
{
    internal class ServerOperationsExecutor : IServerOperationsExecutor
    {
        public void BindSystem(IAdvancedConfigProvider connectedConfigProvider,
            ConfiguratorServerInfo configuratorServerInfo, CommonConfig config, AuthHistoryController authHistoryController, IAuthenticationService authenticationService, IUserInteractiveService userInteractiveService, IWaitDialog waitDialog, IConfiguratorSwitch configuratorSwitch)
        {
            // BindSystem needs the concrete AdvancedConfigProvider, so null or any other
            // implementation makes it return without showing a dialog.
            var configProvider = connectedConfigProvider as AdvancedConfigProvider;
            if (configProvider == null)
                return;

            var bindSystemWindow = new BindSystemWindow(configProvider, false, config, authHistoryController, authenticationService, userInteractiveService, waitDialog, configuratorServerInfo, configuratorSwitch);

            var owner = GUIcommon.FindActiveWindow();

            bindSystemWindow.Owner = owner;
            // ShowDialog blocks until the window closes, so focus goes back to the owner only
            // after the binding dialog is finished.
            bindSystemWindow.ShowDialog();
            owner.Focus();
        }

        public void ConfigureServer(ConfiguratorServerInfo configuratorServerInfo, SecServer selectedServer, CommonConfig config, DisabledFeaturesInfo disabledFeaturesInfo, IUserInteractiveService userInteractiveService, ExternalSystemStorage externalSystemStorage)
        {
            var owner = GUIcommon.FindActiveWindow();
            var serverSettingsWindow = new ServerSettingsWindow { Owner = owner};
            // The dialog takes its title from the active window, or an empty title when no active
            // window was found.
            serverSettingsWindow.Title = owner != null ? owner.Title : string.Empty;

            var authInfo = configuratorServerInfo.Credentials.AuthInfo;
            var networkProtocol = configuratorServerInfo.Credentials.NetworkProtocol;
            // Tcp uses the server's plain Port and every other protocol uses SslPort, so a server
            // with Port 80 and SslPort 443 is reached on 443 over a non-Tcp protocol.
            int port = (networkProtocol == NetworkProtocol.Tcp) ? selectedServer.Port : selectedServer.SslPort;
            // The settings dialog reuses the credentials of the configurator's own connection,
            // with the target server's address and the chosen port.
            var cachedServerInfo = new CachedServerInfo(
                selectedServer.Ip, port, networkProtocol, authInfo.UserName, authInfo.Password, authInfo.UserType, AuthenticationMode.BrirarelServer);

            serverSettingsWindow.Initialize(selectedServer.Id, selectedServer.IsReplicationServer, config, cachedServerInfo, disabledFeaturesInfo, userInteractiveService, externalSystemStorage);

            serverSettingsWindow.ShowDialog();
        }

        public ServerInfoEx TryGetServerInfo(ServerUrls serverUrls)
        {
            try
            {
                string protocolVersion;
                string productType;
                // The protocol version and product type outputs are discarded, and only the
                // ServerInfoEx result is returned.
                return new ServerConnector().TryGetServerInfo(serverUrls, out protocolVersion, out productType);
            }
            catch (Exception)
            {
                // Any exception, including a failed connection, becomes null, so callers must read
                // null as "no info available".
                return null;
            }
        }
    }
}
