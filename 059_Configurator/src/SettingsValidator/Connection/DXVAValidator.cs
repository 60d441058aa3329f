/*
 * Implements the multi-channel validator contract for DXVA: the enabled count is the number of
 * channels with DXVA active, and the total is the overall channel count, both from the connection
 * settings.
 */
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.SettingsValidator.Connection
{
	internal class DXVAValidator : IMultiChannelValidator
	{
		private readonly IChannelConnectionSettings _channelConnectionSettings;

		public DXVAValidator(IChannelConnectionSettings channelConnectionSettings)
		{
			_channelConnectionSettings = channelConnectionSettings;
		}

		public int? GetCountOfChannelsWithFeatureEnabled()
		{
			return _channelConnectionSettings.GetCountOfChannelsWithDxvaIsActive();
		}

		public int GetAllChannelsCount()
		{
			return _channelConnectionSettings.ChannelGeneralSettings.GetAllChannelsCount();
		}
	}
}
