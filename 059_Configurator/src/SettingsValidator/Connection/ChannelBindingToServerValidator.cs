/*
 * Validates the server a channel is bound to. In group settings it only reports how many channels
 * a chosen general server applies to. For one channel it looks the server up through the bound
 * object's provider and checks the server's channel and registrator limits.
 */
using Configurator.Common;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK;
using GUISDK.Validators;
using Localization;

namespace Configurator.SettingsValidator.Connection
{
    internal class ChannelBindingToServerValidator : ObjectValidator<ChannelBindingToServer>
    {
        private readonly IChannelToServersBinding _channelToServersBinding;

        private readonly bool _isGroupSettings;

        public ChannelBindingToServerValidator(IChannelToServersBinding channelToServersBinding, bool isGroupSettings)
        {
            _channelToServersBinding = channelToServersBinding;
            _isGroupSettings = isGroupSettings;
        }

        protected override ValidationResult GetValidationResult()
        {
            if (ObjectToValidate == null)
            {
                return ValidationResult.Empty;
            }

            var provider = ObjectToValidate.ChannelServerProvider;

            if (_isGroupSettings)
            {
                if (!_channelToServersBinding.GeneralServerId.HasValue)
                {
                    return ValidationResult.Empty;
                }

                return new ApplyingMultiChannelsValidationResult(_channelToServersBinding.GetCountOfChannelsWithEnabledServer());
            }

            bool serverIdWasFound;
            var server = provider.GetServerByChannelId(ObjectToValidate.ChannelId, out serverIdWasFound);

            // A channel with no server ID recorded gives an empty result, while an ID whose server
            // is null is reported as no server selected.
            if (!serverIdWasFound)
            {
                return ValidationResult.Empty;
            }

            if (server == null)
            {
                return new ValidationResult(ValidationStatus.Error, Strings.Configurator.ChannelSettingsEditor
                    .ServerIsNotSelected);
            }

            var channelCount = provider.GetServerChannelsCount(server.Id);
            var serverChannelCount = server.GetMaxChannelsCount();

            // The channel limit is checked before the registrator limit, so only the first broken
            // limit is reported.
            if (channelCount > serverChannelCount)
            {
                return new ValidationResult(ValidationStatus.Error, Strings.Configurator.ConnectionTab
                    .LicenceCountExceeded);
            }

            var registratorChannelCount = provider.GetRegistratorChannelsCount(server.Id);
            // Both sides subtract registrator counts. For a server allowing 16 channels, 4 of them
            // registrator, the bound channels minus the registrator channels must not exceed 12;
            // 14 channels with 1 registrator channel gives 13 and fails.
            var registratorCount = channelCount - registratorChannelCount;
            var serverRegistratorChannelCount = server.GetMaxRegistratorChannelsCount();
            var registratorServerChannelCount = serverChannelCount - serverRegistratorChannelCount;

            if (registratorCount > registratorServerChannelCount)
            {
                return new ValidationResult(ValidationStatus.Error, Strings.Configurator.ChannelSettingsEditor
                    .LicenseErrorForCurrentRegistratorsServer);
            }

            return ValidationResult.Empty;
        }
    }
}
