/*
 * Implements the multi-channel validator contract for one stream format. The format given at
 * construction is fixed for the validator's life. The enabled count is the number of cameras whose
 * stream uses that format, compared against the total channel count from the connection settings.
 */
using Gardalor.Config;
using Configurator.Common;

namespace Configurator.SettingsValidator.Connection
{
	internal class StreamFormatMultiCameraValidator : IMultiChannelValidator
	{
		private readonly ICameraStreamSettingsEditor _cameraStreamSettingsEditor;
		private readonly IChannelConnectionSettings _channelConnectionSettings;
		private readonly VideoStreamFormats _selectedStreamFormat;

		public StreamFormatMultiCameraValidator(ICameraStreamSettingsEditor cameraStreamSettingsEditor,
			IChannelConnectionSettings channelConnectionSettings,
			VideoStreamFormats selectedStreamFormat)
		{
			_selectedStreamFormat = selectedStreamFormat;
			_cameraStreamSettingsEditor = cameraStreamSettingsEditor;
			_channelConnectionSettings = channelConnectionSettings;
		}

		public int? GetCountOfChannelsWithFeatureEnabled()
		{
			return _cameraStreamSettingsEditor.GetCountOfCamerasWithSelectedStreamFormat(_selectedStreamFormat);
		}

		public int GetAllChannelsCount()
		{
			return _channelConnectionSettings.ChannelGeneralSettings.GetAllChannelsCount();
		}
	}
}
