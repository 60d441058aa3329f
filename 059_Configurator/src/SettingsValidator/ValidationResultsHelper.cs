/*
 * Summarizes an IValidationResultProvider's results. The status is Error if any single result is
 * an Error, and None otherwise. The text joins the message of every Error result, one message per
 * line.
 */
using System.Linq;

using Configurator.Common;

using GUISDK;
using GUISDK.Validators;

namespace Configurator.SettingsValidator
{
    internal static class ValidationResultsHelper
    {
        public static ValidationStatus GetValidationStatus(IValidationResultProvider resultProvider)
        {
            if (resultProvider.GetValidationResults().Any(a => a.Status == ValidationStatus.Error))
            {
                return ValidationStatus.Error;
            }

            return ValidationStatus.None;
        }

        public static string GetValidationText(IValidationResultProvider resultProvider)
        {
            string res = string.Empty;

            // Returning early when there is no error means the loop below adds at least one
            // message plus a newline, so the Remove call has a character to drop.
            if (GetValidationStatus(resultProvider) == ValidationStatus.None)
            {
                return string.Empty;
            }

            foreach (ValidationResult result in resultProvider.GetValidationResults())
            {
                if (result.Status == ValidationStatus.Error)
                {
                    res += result.ErrorMessage + "\n";
                }
            }
            // Drops the trailing newline after the last message. For example, messages "A" and "B"
            // build "A\nB\n", which ends as "A\nB".
            res = res.Remove(res.Length - 1);

            return res;
        }
    }
}
