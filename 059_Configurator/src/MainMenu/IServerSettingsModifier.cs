/*
 * Applies a changed CommonConfig to one server, identified by id, together with its credentials, a
 * nullable replication flag, disabled-feature info, a user interaction service and external system
 * storage.
 */
using System;

using Gardalor.Config;

using GUISDK;


namespace Configurator.MainMenu
{
    internal interface IServerSettingsModifier
    {
        /// <summary>
        /// Changes server settings.
        /// </summary>
        void ChangeServerSettings(
            Guid serverId, bool? isReplicationServer, CommonConfig config, 
            ServerCredentials credentials, 
            DisabledFeaturesInfo disabledFeaturesInfo, 
            IUserInteractiveService userInteractiveService,
            ExternalSystemStorage externalSystemStorage
        );
    }
}
