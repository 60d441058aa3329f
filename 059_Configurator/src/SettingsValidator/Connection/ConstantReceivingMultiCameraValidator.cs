/*
 * Implements the multi-channel validator contract for constant stream receiving: the enabled count
 * comes from the camera streams editor and counts cameras, while the total is the channel count
 * from the connection settings.
 */
using Configurator.Common;

namespace Configurator.SettingsValidator.Connection
{
	internal class ConstantReceivingMultiCameraValidator : IMultiChannelValidator
	{
		private readonly ICameraStreamsSettingsEditor _cameraStreamsSettingsEditor;
		private readonly IChannelConnectionSettings _channelConnectionSettings;

		public ConstantReceivingMultiCameraValidator(ICameraStreamsSettingsEditor cameraStreamsSettingsEditor,
			IChannelConnectionSettings channelConnectionSettings)
		{
			_cameraStreamsSettingsEditor = cameraStreamsSettingsEditor;
			_channelConnectionSettings = channelConnectionSettings;
		}

		public int? GetCountOfChannelsWithFeatureEnabled()
		{
			return _cameraStreamsSettingsEditor.GetCountOfCamerasWithConstantReceivingStreamsIsActive();
		}

		public int GetAllChannelsCount()
		{
			return _channelConnectionSettings.ChannelGeneralSettings.GetAllChannelsCount();
		}
	}
}
