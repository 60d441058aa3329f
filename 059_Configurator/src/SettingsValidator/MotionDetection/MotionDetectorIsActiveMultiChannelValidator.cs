/*
 * Adapts the motion detection settings to IMultiChannelValidator for the motion detector flag. It
 * returns how many channels have the detector active and how many channels exist in total.
 */
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.SettingsValidator.MotionDetection
{
	internal class MotionDetectorIsActiveMultiChannelValidator : IMultiChannelValidator
	{
		private readonly IChannelMotionDetectionSettings _channelMotionDetectionSettings;

		public MotionDetectorIsActiveMultiChannelValidator(IChannelMotionDetectionSettings channelMotionDetectionSettings)
		{
			_channelMotionDetectionSettings = channelMotionDetectionSettings;
		}
		public int? GetCountOfChannelsWithFeatureEnabled()
		{
			// Unlike the device detector variant, this count does not depend on the current flag
			// value.
			return _channelMotionDetectionSettings.GetCountOfChannelsWithMotionDetectorIsActive();
		}

		public int GetAllChannelsCount()
		{
			return _channelMotionDetectionSettings.ChannelGeneralSettings.GetAllChannelsCount();
		}
	}
}
