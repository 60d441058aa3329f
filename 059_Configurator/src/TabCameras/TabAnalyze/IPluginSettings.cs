/*
 * Manages per-plugin settings byte arrays keyed by plugin id, which can be read, replaced, seeded
 * empty or cleared.
 */
using Gardalor.Config;
using System;
using Configurator.TabCameras.CommonConfigLogic;
using Configurator.Common;

namespace Configurator.TabCameras.TabAnalyze
{
    internal interface IPluginSettings
    {
        byte[] GetPluginSettings(Guid pluginId);

        void ReplacePluginSettings(Guid pluginId, byte[] newData);

        void AddEmptyPluginSettings(Guid pluginId);

        void ClearPluginSettings(Guid pluginId);

        /// <summary>
        /// Gathers the channel analytics settings, server info, server providers, plugin definition
        /// and config reader into one SettingsHost.
        /// </summary>
        SettingsHost CreateSettingsHost(
            IChannelAnalyticsSettings channelAnalyticsSettings,
            ConfiguratorServerInfo configuratorServerInfo,
            IChannelServerProvider channelServerProvider,
            IPluginDefinition pDef,
            ICommonConfigReader commonConfigReader,
            Configurator.Common.IRemoteAnalyticsServerProvider remoteAnalyticsServerProvider);
    }
}
