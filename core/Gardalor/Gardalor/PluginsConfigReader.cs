using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardalor.Config;

namespace Gardalor
{
    /// <summary>
    /// The plug-ins' view of the common config: a plug-in's general settings and its settings on a
    /// channel are read from the config's serialized settings (an analyst's through its own settings
    /// compatibility, when the plug-in is loaded), the channels tree, servers and the system.
    /// </summary>
    public class PluginsConfigReader : IPluginsConfigReader
    {
        private readonly ICommonConfigReader _commonConfigReader;

        public PluginsConfigReader(ICommonConfigReader commonConfigReader)
        {
            _commonConfigReader = commonConfigReader;
        }

        public PluginSettings GetFullPluginSettingsForChannel(Guid pluginId, Guid channelId)
        {
            var settings = new PluginSettings { generalSettings = FindGeneralPluginSettings(pluginId) };
            SecChannel channel = Config.ChannelsConfig.GetChannel(channelId);
            if (channel != null)
            {
                byte[] serialized;
                if (channel.AnalystsSettings.TryGetValue(pluginId, out serialized) && serialized != null)
                {
                    Type analystType = PluginManager.GetInstance().FindPluginType(pluginId);
                    settings.channelSpecificSettings = analystType == null
                        ? Deserialize(serialized)
                        : SettingsSerializer.DeserializeAnalystSettings(analystType, serialized);
                }
                else if (channel.EventProcessorsSettings.TryGetValue(pluginId, out serialized) && serialized != null)
                {
                    settings.channelSpecificSettings = Deserialize(serialized);
                }
            }
            return settings;
        }

        public IChannelDescription FindChannel(Guid channelId)
        {
            return Config.ChannelsConfig.GetChannel(channelId);
        }

        public ISecObjectDescription RootSecObjectDescription
        {
            get { return Config.ChannelsConfig.RootSecObject; }
        }

        public IEnumerable<IChannelDescription> GetChannels()
        {
            return RootSecObjectDescription.GetAllChildrenChannelDescriptions();
        }

        public object FindGeneralPluginSettings(Guid pluginId)
        {
            byte[] serialized;
            return Config.GeneralPluginsSettings.TryGetValue(pluginId, out serialized) && serialized != null
                ? Deserialize(serialized)
                : null;
        }

        public Guid GetServerIdByChannel(Guid channelId)
        {
            ChannelBindings bindings;
            return Config.ChannelsBindings.TryGetValue(channelId, out bindings) ? bindings.ServerId : Guid.Empty;
        }

        public string GetServerName(Guid serverId)
        {
            SecServer server = Config.GetServer(serverId);
            return server == null ? null : server.Name;
        }

        /// <summary>The system is the config the server is in.</summary>
        public Guid GetSystemIdByServer(Guid serverId)
        {
            CommonConfig config = Config;
            return config.GetServer(serverId) == null ? Guid.Empty : config.Id;
        }

        public string GetSystemName(Guid systemId)
        {
            CommonConfig config = Config;
            return config.Id == systemId ? config.Name : null;
        }

        private CommonConfig Config
        {
            get { return _commonConfigReader.GetCommonConfig(); }
        }

        private static object Deserialize(byte[] serialized)
        {
            using (var stream = new MemoryStream(serialized))
            {
                return SettingsSerializer.DeserializeWithBerFormattingAndLegacyCheck<object>(stream);
            }
        }
    }
}
