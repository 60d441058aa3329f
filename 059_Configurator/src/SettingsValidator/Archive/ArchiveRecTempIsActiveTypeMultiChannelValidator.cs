/*
 * Supplies the multi-channel validator contract with the number of channels that
 * GetCountOfChannelsWithArchiveRecTempIsActive reports as active, and with the total channel
 * count, both taken from the injected archive settings.
 */
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.SettingsValidator.Archive
{
	internal class ArchiveRecTempIsActiveTypeMultiChannelValidator : IMultiChannelValidator
	{
		private readonly IChannelArchiveSettings _channelArchiveSettings;

		public ArchiveRecTempIsActiveTypeMultiChannelValidator(IChannelArchiveSettings channelArchiveSettings)
		{
			_channelArchiveSettings = channelArchiveSettings;
		}

		public int? GetCountOfChannelsWithFeatureEnabled()
		{
			return _channelArchiveSettings.GetCountOfChannelsWithArchiveRecTempIsActive();
		}

		public int GetAllChannelsCount()
		{
			return _channelArchiveSettings.ChannelGeneralSettings.GetAllChannelsCount();
		}
	}
}
