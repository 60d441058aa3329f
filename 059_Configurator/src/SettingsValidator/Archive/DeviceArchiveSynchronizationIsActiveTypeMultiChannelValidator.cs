/*
 * Implements the multi-channel validator contract for device archive synchronization: the enabled
 * count is read from the nested DeviceArchiveSettings rather than the archive settings themselves,
 * while the total comes from ChannelGeneralSettings.
 */
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.SettingsValidator.Archive
{
	internal class DeviceArchiveSynchronizationIsActiveTypeMultiChannelValidator : IMultiChannelValidator
	{
		private readonly IChannelArchiveSettings _channelArchiveSettings;

		public DeviceArchiveSynchronizationIsActiveTypeMultiChannelValidator(IChannelArchiveSettings channelArchiveSettings)
		{
			_channelArchiveSettings = channelArchiveSettings;
		}

		public int? GetCountOfChannelsWithFeatureEnabled()
		{
			return _channelArchiveSettings.DeviceArchiveSettings.GetCountOfChannelsWithArchiveSyncIsActive();
		}

		public int GetAllChannelsCount()
		{
			return _channelArchiveSettings.ChannelGeneralSettings.GetAllChannelsCount();
		}
	}
}
