using System;
using System.Collections.Generic;

namespace Gardalor.Analysis
{
    /// <summary>
    /// The client side of a video-analytics plug-in, registered with RegisterAnalystClient under the
    /// analyst's Guid: the configurator and client create it to edit the analyst's settings of a channel
    /// and to learn the zones those settings hold.
    /// </summary>
    public interface IVideoAnalystClient
    {
        /// <summary>
        /// Shows the settings dialog; returns new settings, or the ones given when nothing changed.
        /// </summary>
        PluginSettings SetSettings(Guid channel, ISettingsHost settingsHost, PluginSettings settings, object decodingService,
            IPluginClientToolSet pluginClientToolSet);

        bool NeedFrameDecodingService();

        List<VideoAnalystZone> GetZones(object channelSpecificSettings);

        object GetChannelSpecificSettingsCopy(object channelSpecificSettings);
    }
}
