/*
 * Implements the multi-channel validator contract for one stream role. The role passed to the
 * constructor is stored read-only and used on every count, so each role needs its own instance.
 * The enabled count is the number of cameras with that role on the stream, and the total is the
 * channel count from the connection settings.
 */
using Gardalor.Config;
using Configurator.Common;

namespace Configurator.SettingsValidator.Connection
{
	internal class StreamRoleMultiCameraValidator : IMultiChannelValidator
	{
		private readonly CameraStreamRole _cameraStreamRole;
		private readonly ICameraStreamSettingsEditor _cameraStreamSettingsEditor;
		private readonly IChannelConnectionSettings _channelConnectionSettings;

		public StreamRoleMultiCameraValidator(IChannelConnectionSettings channelConnectionSettings,
			ICameraStreamSettingsEditor cameraStreamSettingsEditor,
			CameraStreamRole cameraStreamRole)
		{
			_channelConnectionSettings = channelConnectionSettings;
			_cameraStreamSettingsEditor = cameraStreamSettingsEditor;
			_cameraStreamRole = cameraStreamRole;
		}

		public int? GetCountOfChannelsWithFeatureEnabled()
		{
			return _cameraStreamSettingsEditor.GetCountOfCamerasWithRoleOnStream(_cameraStreamRole);
		}

		public int GetAllChannelsCount()
		{
			return _channelConnectionSettings.ChannelGeneralSettings.GetAllChannelsCount();
		}
	}
}
