/*
 * Opens a modal server settings window for one server. All arguments go to the window's Initialize
 * before ShowDialog, and the call blocks until the window closes without returning any result.
 */
using System;
using Gardalor.Config;
using Configurator.TabServers;
using GUISDK;

namespace Configurator.MainMenu
{
    internal class ServerSettingsModifier : IServerSettingsModifier
    {
        public void ChangeServerSettings(
            Guid serverId, 
            bool? isReplicationServer,
            CommonConfig config, 
            ServerCredentials credentials, 
            DisabledFeaturesInfo disabledFeaturesInfo,
            IUserInteractiveService userInteractiveService, 
            ExternalSystemStorage externalSystemStorage)
        {
            var serverSettingsWindow = new ServerSettingsWindow();
            serverSettingsWindow.Initialize(serverId, isReplicationServer, config, credentials, disabledFeaturesInfo, userInteractiveService, externalSystemStorage);
            serverSettingsWindow.ShowDialog();
        }
    }
}
