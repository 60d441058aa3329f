/*
 * Validates a channel's replication server binding: in group settings with a replication server
 * chosen, it reports how many channels the choice applies to; otherwise it gives no result.
 */
using Configurator.TabCameras;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK.Validators;

namespace Configurator.SettingsValidator.Connection
{
    internal class ChannelBindingToReplicationServerValidator : ObjectValidator<ChannelBindingToServer>
    {
        private readonly BasicCameraSettingsVm _basicCameraSettingsVm;

        private readonly IChannelToServersBinding _channelToServersBinding;

        public ChannelBindingToReplicationServerValidator(
            IChannelToServersBinding channelToServersBinding,
            BasicCameraSettingsVm basicCameraSettingsVm)
        {
            _channelToServersBinding = channelToServersBinding;
            _basicCameraSettingsVm = basicCameraSettingsVm;
        }

        protected override ValidationResult GetValidationResult()
        {
            // Any one of these conditions gives an empty result: single-channel editing, nothing
            // bound to validate, or no replication server ID. The count is fetched only when all
            // three checks pass.
            if (!_basicCameraSettingsVm.IsGroupSettings || ObjectToValidate == null || !_channelToServersBinding.ReplicationServerId.HasValue)
            {
                return ValidationResult.Empty;
            }

            return new ApplyingMultiChannelsValidationResult(_channelToServersBinding.GetCountOfChannelsWithEnabledReplicationServer());
        }
    }
}
