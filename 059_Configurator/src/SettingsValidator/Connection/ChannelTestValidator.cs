/*
 * Turns a channel's connection test status into a validation result: not yet run and failed are
 * errors, and any other status is success.
 */
using Configurator.TabCameras.TestConnection;
using GUISDK;
using GUISDK.Validators;
using Localization;

namespace Configurator.SettingsValidator.Connection
{
    internal class ChannelTestValidator : ObjectValidator<ChannelConnectionTestStatus>
    {
        /// <summary>
        /// Sets the status directly and drops PreviousResult, so no result from before this status
        /// is kept.
        /// </summary>
        public void SetInitialTestingStatus(ChannelConnectionTestStatus initialStatus)
        {
            ObjectToValidate = initialStatus;
            PreviousResult = null;
        }

        /// <summary>
        /// Gives public access to the protected check and computes the result from the current
        /// status on each call.
        /// </summary>
        public ValidationResult GetTestValidationResult()
        {
            return GetValidationResult();
        }

        protected override ValidationResult GetValidationResult()
        {
            if (ObjectToValidate == ChannelConnectionTestStatus.NotYetRun)
            {
                return new ValidationResult(ValidationStatus.Error,
                    Strings.Configurator.ChannelSettingsEditor.ChannelWasNotTestedAfterChangingSettings);
            }

            if (ObjectToValidate == ChannelConnectionTestStatus.Failed)
            {
                return new ValidationResult(ValidationStatus.Error,
                    Strings.Configurator.ChannelSettingsEditor.CriticalErrorDuringTesting);
            }

            return new ValidationResult(ValidationStatus.Success, string.Empty);
        }
    }
}
