/*
 * Implements the multi-channel validator contract for sound recording: the enabled count comes
 * from GetCountOfChannelsWithSoundRecIsActive and the total from the general channel settings,
 * both reached through the injected archive settings.
 */
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.SettingsValidator.Archive
{
	internal class ArchiveSoundRecIsActiveMultiChannelValidator : IMultiChannelValidator
	{
		private readonly IChannelArchiveSettings _channelArchiveSettings;

		public ArchiveSoundRecIsActiveMultiChannelValidator(IChannelArchiveSettings channelArchiveSettings)
		{
			_channelArchiveSettings = channelArchiveSettings;
		}

		public int? GetCountOfChannelsWithFeatureEnabled()
		{
			return _channelArchiveSettings.GetCountOfChannelsWithSoundRecIsActive();
		}

		public int GetAllChannelsCount()
		{
			return _channelArchiveSettings.ChannelGeneralSettings.GetAllChannelsCount();
		}
	}
}
