/*
 * Outcomes of a bot user email check, where each value's Description attribute holds a resource
 * key string.
 */
using System.ComponentModel;

namespace Configurator.SettingsValidator
{
    internal enum BotUsersEmailsValidatorResult
    {
        [Description("Configurator.BotService.EmailValidationResult.Valid")]
        Valid,
        [Description("Configurator.BotService.EmailValidationResult.NotCorrectEmail")]
        NotCorrectEmail,
        [Description("Configurator.BotService.EmailValidationResult.EmailAlreadyRegistred")]
        EmailAlreadyRegistred,
        /// <summary>
        /// This member's name differs from the last segment of its key, so look it up by the
        /// Description string, not by the name.
        /// </summary>
        [Description("Configurator.BotService.EmailValidationResult.EnteredDuplicateEmails")]
        DuplicateEmailsInMultiAddition
    }
}
