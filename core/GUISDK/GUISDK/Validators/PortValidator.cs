using Localization;

namespace GUISDK.Validators
{
    /// <summary>
    /// A TCP port is 1 to 65535.
    /// </summary>
    public class PortValidator : ObjectValidator<int>
    {
        protected override ValidationResult GetValidationResult()
        {
            return ObjectToValidate < 1 || ObjectToValidate > 65535
                ? new ValidationResult(ValidationStatus.Error, Strings.GUISDK.Validators.WrongPort)
                : ValidationResult.Empty;
        }
    }
}
