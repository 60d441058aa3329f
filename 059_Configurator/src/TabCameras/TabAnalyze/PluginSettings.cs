/*
 * Wraps the common configuration's PluginSettings dictionary, which maps an analyst GUID to its
 * shared serialized settings. It also builds the SettingsHost a plugin uses while its settings
 * dialog is open. Reads return an empty array for a missing key, replacing inserts or overwrites,
 * and the empty variant inserts null only when the key is absent. CreateSettingsHost picks the
 * server id and credentials, and adds the channel's remote analytics server URLs when the channel
 * is bound to one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.ClientServer;
using Gardalor.Config;
using Configurator.Common;
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.TabCameras.TabAnalyze
{
    internal class PluginSettings : IPluginSettings
    {
        #region . Public .

        public PluginSettings(CommonConfig cmnConfig)
        {
            _cmnConfig = cmnConfig;
        }

        /// <summary>
        /// A missing key gives a new empty array, but a stored null is returned as is.
        /// </summary>
        public byte[] GetPluginSettings(Guid pluginId)
        {
            if (_cmnConfig.PluginSettings.ContainsKey(pluginId))
                return _cmnConfig.PluginSettings[pluginId];
            return new byte[0];
        }

        public void ReplacePluginSettings(Guid pluginId, byte[] newData)
        {
            if (_cmnConfig.PluginSettings.ContainsKey(pluginId))
                _cmnConfig.PluginSettings[pluginId] = newData;
            else
                _cmnConfig.PluginSettings.Add(pluginId, newData);
        }

        public void AddEmptyPluginSettings(Guid pluginId)
        {
            // An existing entry, even a real blob, is left untouched.
            if (!_cmnConfig.PluginSettings.ContainsKey(pluginId))
                _cmnConfig.PluginSettings.Add(pluginId, null);
        }

        public void ClearPluginSettings(Guid pluginId)
        {
            _cmnConfig.PluginSettings.Remove(pluginId);
        }

        public SettingsHost CreateSettingsHost(IChannelAnalyticsSettings channelAnalyticsSettings,
            ConfiguratorServerInfo configuratorServerInfo, IChannelServerProvider channelServerProvider,
            IPluginDefinition pDef, ICommonConfigReader commonConfigReader, IRemoteAnalyticsServerProvider remoteAnalyticsServerProvider)
        {
            Guid serverId;
            var channelId = channelAnalyticsSettings.ChannelGeneralSettings.Id;
            bool canConfigureServer;
            var serverProvider = channelServerProvider.GetServerByChannelId(channelId, out canConfigureServer);
            var servers = channelServerProvider.GetServers();
            var credentials = configuratorServerInfo?.Credentials;
            // Finds the listed server whose id equals the channel's server. With no channel server
            // the predicate is false for every entry, so cS is null.
            var cS = servers.FirstOrDefault(server =>
            {
                Guid id = server.Id;
                Guid? nullable = serverProvider?.Id;
                if (nullable == null)
                {
                    return false;
                }
                return id == nullable.GetValueOrDefault();
            });
            var remoteServerUrls = ServerUrls.Empty;
            var authInfo = AuthInfo.CreateFromStrings("", "");
            // The configurator's own server is used when the channel's server is not listed or is
            // that same server. Otherwise the channel's server id is used.
            if (configuratorServerInfo != null && ((cS == null) || (cS.Id == configuratorServerInfo.ServerId)))
                serverId = configuratorServerInfo.ServerId;
            else
                serverId = serverProvider.Id;

            // Credentials stay empty strings unless server info is present.
            if (configuratorServerInfo != null)
                authInfo = credentials.AuthInfo;

            var cmnConfig = commonConfigReader.GetCommonConfig();
            var generalSettings = channelAnalyticsSettings.ChannelGeneralSettings as ChannelGeneralSettings;
            if (generalSettings == null)
                throw new GardalorException("expected ChannelAnalyticsSettings");
            // Remote URLs stay ServerUrls.Empty unless the channel's bindings use a remote
            // analytics server. The async lookup is run to completion here because this method is
            // synchronous.
            if (cmnConfig.TryGetBindings(generalSettings.Id).IsUseRemoteVideoAnalyticsServer())
            {
                remoteServerUrls = Gardalor.Util.TaskUtility.TaskLauncher.RunTaskSynchronously(async () =>
                {
                    return await remoteAnalyticsServerProvider.GetServerByChannelId(channelId);
                });
            }
            // The protocol defaults to HTTP when there are no credentials.
            var serverUrls =
                cmnConfig.Servers.FirstOrDefault(server => server.Id == serverId).GetServerUrls(
                    credentials?.NetworkProtocol ?? NetworkProtocol.Http);
            HostChannelInfo channelInfo = new HostChannelInfo(generalSettings.SecChannel, cmnConfig.ChannelsConfig.RootSecObject);
            return new SettingsHost(serverId, remoteServerUrls, authInfo, pDef.AnalystType.GUID, channelInfo, cmnConfig, serverUrls);
        }
        
        #endregion

        #region . Internal .

        /// <summary>
        /// Every read and write in this class goes to the PluginSettings of the CommonConfig given
        /// to the constructor.
        /// </summary>
        private readonly CommonConfig _cmnConfig;
        #endregion
    }
}
