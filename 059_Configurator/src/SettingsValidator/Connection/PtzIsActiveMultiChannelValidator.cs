/*
 * Supplies PTZ channel counts for multi-channel validation straight from the camera feature
 * settings: the channels with PTZ active, a count that may be null, and all channels.
 */
using Configurator.TabCameras;

namespace Configurator.SettingsValidator.Connection
{
    internal class PtzIsActiveMultiChannelValidator : IMultiChannelValidator
    {
        private readonly CameraFeaturesSettings _channelConnectionSettings;

        public PtzIsActiveMultiChannelValidator(CameraFeaturesSettings channelConnectionSettings)
        {
            _channelConnectionSettings = channelConnectionSettings;
        }

        public int? GetCountOfChannelsWithFeatureEnabled()
        {
            return _channelConnectionSettings.GetCountOfChannelsWithPtzActive();
        }

        public int GetAllChannelsCount()
        {
            return _channelConnectionSettings.GetAllChannelsCount();
        }
    }
}
