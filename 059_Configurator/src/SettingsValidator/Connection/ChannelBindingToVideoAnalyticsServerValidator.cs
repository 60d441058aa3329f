/*
 * Checks a channel's server binding: the general server and the video analytics server must
 * differ, or the result is an error. Outside group editing, or with no analytics server set, the
 * result is empty. In group editing, it reports how many channels have an analytics server
 * enabled.
 */
using Configurator.TabCameras;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK;
using GUISDK.Validators;
using System;

namespace Configurator.SettingsValidator.Connection
{
	internal class ChannelBindingToVideoAnalyticsServerValidator : ObjectValidator<ChannelBindingToServer>
	{
		private readonly IChannelToServersBinding _channelToServersBinding;
		private readonly BasicCameraSettingsVm _basicCameraSettingsVm;

		public ChannelBindingToVideoAnalyticsServerValidator(IChannelToServersBinding channelToServersBinding,
			BasicCameraSettingsVm basicCameraSettingsVm)
		{
			_channelToServersBinding = channelToServersBinding;
			_basicCameraSettingsVm = basicCameraSettingsVm;
		}

		protected override ValidationResult GetValidationResult()
		{
			var generalServerId = _channelToServersBinding.GeneralServerId;
			var videoAnalyticsServerId = _channelToServersBinding.VideoAnalyticsServerId;
			// Equal ids fail only when they are set, so two nulls or two empty Guids pass this
			// check.
			if ((videoAnalyticsServerId == generalServerId) && 
				(videoAnalyticsServerId != null) && 
				(videoAnalyticsServerId != Guid.Empty))
				return new ValidationResult(ValidationStatus.Error, "Main server and analytics server cannot be equal");

			if (!_basicCameraSettingsVm.IsGroupSettings ||
				videoAnalyticsServerId == null)
				return ValidationResult.Empty;

			return new ApplyingMultiChannelsValidationResult(_channelToServersBinding.GetCountOfChannelsWithEnabledVideoAnalyticsServer());
		}
	}
}
