/*
 * Adapts channel time-zone settings to IMultiChannelValidator. Both counts are read from
 * GetAffectedChannelsCount, and the flag given at construction decides whether the enabled count
 * is reported at all.
 */
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.SettingsValidator
{
    internal class ChannelTimeZoneSettingsValidator : IMultiChannelValidator
    {
        private readonly IChannelTimeZoneSettings _channelTimeZoneSettings;
        private readonly bool _isGroupSettings;

        public ChannelTimeZoneSettingsValidator(IChannelTimeZoneSettings channelTimeZoneSettings,
            bool isGroupSettings)
        {
            _channelTimeZoneSettings = channelTimeZoneSettings;
            _isGroupSettings = isGroupSettings;
        }

        public int? GetCountOfChannelsWithFeatureEnabled()
        {
            // Outside group settings the enabled count is null, while GetAllChannelsCount still
            // returns the affected count.
            if (!_isGroupSettings)
            {
                return null;
            }

            return _channelTimeZoneSettings.GetAffectedChannelsCount();
        }

        public int GetAllChannelsCount()
        {
            return _channelTimeZoneSettings.GetAffectedChannelsCount();
        }
    }
}
