/*
 * Checks the email field of the bot user dialog and returns the status and text to show under it.
 * In edit mode, or when the field is empty, it reports Ok. Otherwise the text goes to the
 * splitter; several entries are checked as a set, and a single entry is checked as one email.
 */
using GUISDK;
using GUISDK.Helpers;
using GUISDK.Validators;

namespace Configurator.TabPermissions.BotService.Validators
{
    using Configurator.SettingsValidator;
    using Localization;
    using Localization.Strings;

    internal class BotUserEmailObjectValidator : ObjectValidator<string>
    {
        private readonly IBotUsersEmailsValidator _botUsersEmailsValidator;
        private readonly ITextSplitter _textSplitter;
        private readonly bool _isEdit;

        public BotUserEmailObjectValidator(IBotUsersEmailsValidator botUsersEmailsValidator, ITextSplitter textSplitter, bool isEdit)
        {
            _botUsersEmailsValidator = botUsersEmailsValidator;
            _isEdit = isEdit;
            _textSplitter = textSplitter;
        }

        protected override ValidationResult GetValidationResult()
        {
            // Edit mode always passes, with no hint shown.
            if (_isEdit)
            {
                return new ValidationResult(ValidationStatus.Ok, string.Empty);
            }

            var emailText = ObjectToValidate;

            // Empty input is Ok and shows the usage hint; the view model separately rejects an
            // empty field in add mode.
            if (string.IsNullOrEmpty(emailText))
            {
                return new ValidationResult(ValidationStatus.Ok, Strings.Configurator.BotService.AddBotUserEmailInfo);
            }

            var splittedEmails = _textSplitter.SplitText(emailText);
            BotUsersEmailsValidatorResult validatorResult;
            // A list such as "a;b" goes through ValidateEmails, which can also report duplicates
            // within the list.
            if (splittedEmails.Length > 1)
            {
                validatorResult = _botUsersEmailsValidator.ValidateEmails(splittedEmails);
            }
            else 
            {
                // A single entry is checked as the raw field text, not the trimmed piece from the
                // splitter.
                validatorResult = _botUsersEmailsValidator.ValidateEmail(emailText);
            }

            switch (validatorResult)
            {
                case BotUsersEmailsValidatorResult.Valid:
                    return new ValidationResult(ValidationStatus.Ok, Strings.Configurator.BotService.AddBotUserEmailInfo);

                case BotUsersEmailsValidatorResult.NotCorrectEmail:
                    return new ValidationResult(ValidationStatus.Error, validatorResult.GetLocalizedDescription());

                case BotUsersEmailsValidatorResult.EmailAlreadyRegistred:
                    return new ValidationResult(ValidationStatus.Error, validatorResult.GetLocalizedDescription());

                case BotUsersEmailsValidatorResult.DuplicateEmailsInMultiAddition:
                    return new ValidationResult(ValidationStatus.Error, validatorResult.GetLocalizedDescription());

                // Any other result is shown with its description but does not block saving.
                default:
                    return new ValidationResult(ValidationStatus.Ok, validatorResult.GetLocalizedDescription());
            }
        }
    }
}
