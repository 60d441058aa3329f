using GUISDK;
using GUISDK.Helpers;
using GUISDK.Validators;

namespace Configurator.TabPermissions.BotService
{
    /// <summary>The confirmation code the bot service mailed, as the user types it: valid when it is a number.</summary>
    internal class ConfirmationCodeVm : BaseViewModel
    {
        public string ConfirmationCode
        {
            get { return NotifyPropertyGet(() => ConfirmationCode); }
            set
            {
                NotifyPropertySet(() => ConfirmationCode, value);
                UpdateValidationConfirmationCode();
            }
        }

        public ValidationResult ValidationResult
        {
            get { return NotifyPropertyGet(() => ValidationResult); }
            private set { NotifyPropertySet(() => ValidationResult, value); }
        }

        public void UpdateValidationConfirmationCode()
        {
            ValidationResult = int.TryParse(ConfirmationCode, out _)
                ? ValidationResult.Empty
                : new ValidationResult(ValidationStatus.Error, Localization.Strings.Configurator.BotService.ConfirmationCodeIsNotANumber);
        }
    }
}
