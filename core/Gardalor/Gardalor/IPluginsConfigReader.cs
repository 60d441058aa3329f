using System;

namespace Gardalor
{
    /// <summary>
    /// The plug-ins' read access to the program's configuration: their stored settings and the
    /// channels, servers and systems they run on.
    /// </summary>
    public interface IPluginsConfigReader
    {
        /// <summary>
        /// The plug-in's general settings and its settings for the channel; either is null when none are stored.
        /// </summary>
        PluginSettings GetFullPluginSettingsForChannel(Guid pluginId, Guid channelId);

        /// <summary>
        /// The channel of the configuration with that id; null when there is none.
        /// </summary>
        IChannelDescription FindChannel(Guid channelId);

        /// <summary>
        /// The root folder of the channels tree.
        /// </summary>
        ISecObjectDescription RootSecObjectDescription { get; }

        /// <summary>
        /// All channels of the configuration.
        /// </summary>
        System.Collections.Generic.IEnumerable<IChannelDescription> GetChannels();

        /// <summary>
        /// The plug-in's general settings (one for all channels); null when none are stored.
        /// </summary>
        object FindGeneralPluginSettings(Guid pluginId);

        Guid GetServerIdByChannel(Guid channelId);

        string GetServerName(Guid serverId);

        /// <summary>
        /// The system (the group of servers sharing one configuration) the server belongs to.
        /// </summary>
        Guid GetSystemIdByServer(Guid serverId);

        string GetSystemName(Guid systemId);
    }
}
