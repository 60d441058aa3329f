/*
 * Validates a channel's reserving server: choosing the same server as the general one is an error,
 * and in group settings a chosen reserving server reports how many channels it covers.
 */
using Configurator.TabCameras;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK;
using GUISDK.Validators;
using Localization;
using System;

namespace Configurator.SettingsValidator.Connection
{
    internal class ChannelBindingToReservingServerValidator : ObjectValidator<ChannelBindingToServer>
    {
        private readonly IChannelToServersBinding _channelToServersBinding;

        private readonly BasicCameraSettingsVm _basicCameraSettingsVm;

        public ChannelBindingToReservingServerValidator(
            IChannelToServersBinding channelToServersBinding,
            BasicCameraSettingsVm basicCameraSettingsVm)
        {
            _channelToServersBinding = channelToServersBinding;
            _basicCameraSettingsVm = basicCameraSettingsVm;
        }

        protected override ValidationResult GetValidationResult()
        {
            var generalServerId = _channelToServersBinding.GeneralServerId;
            var reservingServerId = _channelToServersBinding.ReservingServerId;

            // Nullable comparison alone would also match two nulls, so HasValue rules that case
            // out. Guid.Empty is excluded too, so a general and a reserving server both set to
            // Guid.Empty pass.
            if (generalServerId == reservingServerId && reservingServerId.HasValue && reservingServerId != Guid.Empty)
            {
                return new ValidationResult(ValidationStatus.Error, Strings.Configurator.ConnectionTab.ReservingServerError);
            }

            // This runs after the duplicate check, so in group settings the error wins over the
            // channel count.
            if (_basicCameraSettingsVm.IsGroupSettings && reservingServerId.HasValue)
            {
                return new ApplyingMultiChannelsValidationResult(_channelToServersBinding.GetCountOfChannelsWithEnabledReservedServer());
            }

            return ValidationResult.Empty;
        }
    }
}
