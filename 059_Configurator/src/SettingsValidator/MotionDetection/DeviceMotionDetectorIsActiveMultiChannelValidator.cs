/*
 * Supplies channel counts for the device motion detector setting, so
 * ApplyingChannelsCountValidator can size its group warning.
 */
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.SettingsValidator.MotionDetection
{
	internal class DeviceMotionDetectorIsActiveMultiChannelValidator : IMultiChannelValidator
	{
		private readonly IChannelMotionDetectionSettings _channelMotionDetectionSettings;

		public DeviceMotionDetectorIsActiveMultiChannelValidator(IChannelMotionDetectionSettings channelMotionDetectionSettings)
		{
			_channelMotionDetectionSettings = channelMotionDetectionSettings;
		}
		public int? GetCountOfChannelsWithFeatureEnabled()
		{
			if (_channelMotionDetectionSettings.IsDeviceMotionDetectorActive == true)
				return _channelMotionDetectionSettings.GetCountOfChannelsWithDeviceMotionDetectorActive();

			// When the flag is false, the count is all channels minus those with the motion
			// detector active: 12 channels with 4 active give 8. A null flag falls through to 0.
			if (_channelMotionDetectionSettings.IsDeviceMotionDetectorActive == false)
			{
				int countChannelsWithMotionDetectorIsActive = _channelMotionDetectionSettings.GetCountOfChannelsWithMotionDetectorIsActive();
				return _channelMotionDetectionSettings.ChannelGeneralSettings.GetAllChannelsCount() - countChannelsWithMotionDetectorIsActive;
			}
			return 0;
		}

		public int GetAllChannelsCount()
		{
			return _channelMotionDetectionSettings.ChannelGeneralSettings.GetAllChannelsCount();
		}
	}
}
