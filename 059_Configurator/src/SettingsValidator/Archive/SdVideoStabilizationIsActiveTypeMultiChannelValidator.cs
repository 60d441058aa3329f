/*
 * Implements the multi-channel validator contract for archive stabilization: the enabled count
 * comes from the nested DeviceArchiveSettings and the total from ChannelGeneralSettings, both
 * reached through the injected archive settings object.
 */
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.SettingsValidator.Archive
{
	internal class SdVideoStabilizationIsActiveTypeMultiChannelValidator : IMultiChannelValidator
	{
		private readonly IChannelArchiveSettings _channelArchiveSettings;

		public SdVideoStabilizationIsActiveTypeMultiChannelValidator(IChannelArchiveSettings channelArchiveSettings)
		{
			_channelArchiveSettings = channelArchiveSettings;
		}

		public int? GetCountOfChannelsWithFeatureEnabled()
		{
			return _channelArchiveSettings.DeviceArchiveSettings.GetCountOfChannelsWithArchiveStabilizationIsActive();
		}

		public int GetAllChannelsCount()
		{
			return _channelArchiveSettings.ChannelGeneralSettings.GetAllChannelsCount();
		}
	}
}
