/*
 * Implements the multi-channel validator contract for enabled streams: the enabled count comes
 * from the per-stream settings editor and counts cameras with the stream enabled, while the total
 * is the channel count from the connection settings.
 */
using Configurator.Common;

namespace Configurator.SettingsValidator.Connection
{
	internal class StreamEnableValidator : IMultiChannelValidator
	{
		private readonly IChannelConnectionSettings _channelConnectionSettings;
		private readonly ICameraStreamSettingsEditor _cameraStreamSettingsEditor;

		public StreamEnableValidator(IChannelConnectionSettings channelConnectionSettings,
			ICameraStreamSettingsEditor cameraStreamSettingsEditor)
		{
			_channelConnectionSettings = channelConnectionSettings;
			_cameraStreamSettingsEditor = cameraStreamSettingsEditor;
		}

		public int? GetCountOfChannelsWithFeatureEnabled()
		{
			return _cameraStreamSettingsEditor.GetCountOfCamerasWithEnabledStream();
		}

		public int GetAllChannelsCount()
		{
			return _channelConnectionSettings.ChannelGeneralSettings.GetAllChannelsCount();
		}
	}
}
