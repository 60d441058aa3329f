/*
 * Implements the multi-channel validator contract for archiving itself: the enabled count is the
 * number of channels with archive active, and the total is the overall channel count, both from
 * the injected settings.
 */
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.SettingsValidator.Archive
{
	internal class UseArchiveMultiChannelValidator : IMultiChannelValidator
	{
		private readonly IChannelArchiveSettings _channelArchiveSettings;

		public UseArchiveMultiChannelValidator(IChannelArchiveSettings channelArchiveSettings)
		{
			_channelArchiveSettings = channelArchiveSettings;
		}

		public int? GetCountOfChannelsWithFeatureEnabled()
		{
			return _channelArchiveSettings.GetCountOfChannelsWithArchiveIsActive();
		}

		public int GetAllChannelsCount()
		{
			return _channelArchiveSettings.ChannelGeneralSettings.GetAllChannelsCount();
		}
	}
}
