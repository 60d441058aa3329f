/*
 * Checks that a string is a usable network address by asking UrlHelper to split it into host and
 * port. A successful parse gives an empty result, and a GardalorException becomes one Error with
 * the localized wrong-network-address message.
 */
using Gardalor;
using Gardalor.Util;
using GUISDK.Validators;
using Localization;

namespace Configurator.SettingsValidator
{
    internal class UrlValidator : ObjectValidator<string>
    {
        protected override ValidationResult GetValidationResult()
        {
            try
            {
                // Only the parse matters; an GardalorException marks the address invalid, while
                // other exceptions propagate.
                UrlHelper.GetHostAndPortFromUrl(ObjectToValidate);
                return ValidationResult.Empty;
            }
            catch (GardalorException)
            {
                string errorMessage = Strings.Configurator.ServersTab.WrongNetworkAddress;
                return new ValidationResult(GUISDK.ValidationStatus.Error, errorMessage);
            }
        }
    }
}
