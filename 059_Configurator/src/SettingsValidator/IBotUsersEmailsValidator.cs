/*
 * Checks one email or a batch of emails, returning a single result code.
 */
namespace Configurator.SettingsValidator
{
    internal interface IBotUsersEmailsValidator
    {
        BotUsersEmailsValidatorResult ValidateEmail(string email);

        BotUsersEmailsValidatorResult ValidateEmails(string[] emails);
    }
}
