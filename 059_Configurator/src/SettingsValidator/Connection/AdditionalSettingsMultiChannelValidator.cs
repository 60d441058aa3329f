/*
 * Supplies multi-channel counts for a setting from the channel general settings: the count
 * GetCountOfChannelsWithNarrowActive reports, and the number of all channels.
 */
using Configurator.TabCameras;

namespace Configurator.SettingsValidator.Connection
{
    internal class AdditionalSettingsMultiChannelValidator : IMultiChannelValidator
    {
        private readonly IChannelConnectionSettings _channelConnectionSettings;

        public AdditionalSettingsMultiChannelValidator(IChannelConnectionSettings channelConnectionSettings)
        {
            _channelConnectionSettings = channelConnectionSettings;
        }

        /// <summary>
        /// The result may be null, because the nullable count is passed through unchanged.
        /// </summary>
        public int? GetCountOfChannelsWithFeatureEnabled()
        {
            return _channelConnectionSettings.ChannelGeneralSettings.GetCountOfChannelsWithNarrowActive();
        }

        public int GetAllChannelsCount()
        {
            return _channelConnectionSettings.ChannelGeneralSettings.GetAllChannelsCount();
        }
    }
}
