using Localization;

namespace GUISDK.Validators
{
    public class StringNotEmptyValidator : ObjectValidator<string>
    {
        protected override ValidationResult GetValidationResult()
        {
            return string.IsNullOrEmpty(ObjectToValidate)
                ? new ValidationResult(ValidationStatus.Error, Strings.GUISDK.Validators.EmptyString)
                : ValidationResult.Empty;
        }
    }
}
