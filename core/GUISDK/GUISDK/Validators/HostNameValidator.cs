using System;
using Localization;

namespace GUISDK.Validators
{
    /// <summary>
    /// A host is a DNS name or an IP address.
    /// </summary>
    public class HostNameValidator : ObjectValidator<string>
    {
        protected override ValidationResult GetValidationResult()
        {
            return Uri.CheckHostName(ObjectToValidate) == UriHostNameType.Unknown
                ? new ValidationResult(ValidationStatus.Error, Strings.GUISDK.Validators.WrongHostName)
                : ValidationResult.Empty;
        }
    }
}
