using System;
using System.IO;
using Gardalor.Config;

namespace Gardalor.Analysis
{
    /// <summary>A plug-in's settings for one channel as the channel keeps them (AnalystsSettings, by plug-in id).</summary>
    public class ChannelSettingsStorage
    {
        /// <summary>The plug-in's settings stored in the channel; null when the channel holds none.</summary>
        public object FindAndDeserializeSettingsInChannel(Guid pluginId, SecChannel channel)
        {
            byte[] settings;
            if (channel.AnalystsSettings == null || !channel.AnalystsSettings.TryGetValue(pluginId, out settings) ||
                settings == null || settings.Length == 0)
            {
                return null;
            }

            using (var stream = new MemoryStream(settings))
            {
                return SettingsSerializer.DeserializeWithBerFormattingAndLegacyCheck<object>(stream);
            }
        }
    }
}
