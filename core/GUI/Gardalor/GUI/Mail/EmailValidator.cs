using System.Text.RegularExpressions;

namespace Gardalor.GUI.Mail
{
    /// <summary>An address is valid when it is one local part, an @ and a domain with a dot, without spaces.</summary>
    public class EmailValidator : IEmailValidator
    {
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        public bool IsValidEmail(string email)
        {
            return !string.IsNullOrEmpty(email) && EmailPattern.IsMatch(email);
        }

        /// <summary>The result shown beside an address field: empty for a valid address, else an error.</summary>
        public GUISDK.Validators.ValidationResult GetValidationResult(string email)
        {
            return IsValidEmail(email)
                ? GUISDK.Validators.ValidationResult.Empty
                : new GUISDK.Validators.ValidationResult(GUISDK.ValidationStatus.Error, Localization.Strings.GUISDK.Validators.InvalidEmail);
        }
    }
}
