/*
 * Turns an ApplyingConfigVm's error count into one validation result. A missing object gives
 * ValidationResult.Empty, and a count of exactly zero gives the base class's empty result. Any
 * other count, negative included, gives a single Error with the localized "errors found" message.
 */
using Configurator.TabApplying;

using GUISDK;
using GUISDK.Validators;

using Localization;

namespace Configurator.SettingsValidator
{
    internal class CanApplyValidator : ObjectValidator<ApplyingConfigVm>
    {
        protected override ValidationResult GetValidationResult()
        {
            if (ObjectToValidate is null)
            {
                return ValidationResult.Empty;
            }

            if (ObjectToValidate.ErrorCount == 0)
            {
                return GetEmptyValidationResult();
            }

            return new ValidationResult(ValidationStatus.Error, Strings.Configurator.ApplyCommonConfigForm.ErrorsFound);
        }
    }
}
