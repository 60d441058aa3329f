/*
 * Implements the multi-channel validator contract for the alternative decoder: the enabled count
 * is the number of channels with it active, and the total is the overall channel count from the
 * connection settings.
 */
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.SettingsValidator.Connection
{
	internal class AlternativeDecoderValidator : IMultiChannelValidator
	{
		private readonly IChannelConnectionSettings _channelConnectionSettings;

		public AlternativeDecoderValidator(IChannelConnectionSettings channelConnectionSettings)
		{
			_channelConnectionSettings = channelConnectionSettings;
		}

		public int? GetCountOfChannelsWithFeatureEnabled()
		{
			return _channelConnectionSettings.GetCountOfChannelsWithAltDecoderIsActive();
		}

		public int GetAllChannelsCount()
		{
			return _channelConnectionSettings.ChannelGeneralSettings.GetAllChannelsCount();
		}
	}
}
