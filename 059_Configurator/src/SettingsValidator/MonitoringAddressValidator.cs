/*
 * Checks a monitoring address setting and turns an empty or unreachable address into a warning.
 * GetValidationResult handles null and blank values itself and passes any other URL to
 * CheckMonitoringAddress, which takes the host and port from it and asks PortChecker about that
 * port.
 */
using System;
using Gardalor.Config;
using Gardalor.Util;
using GUISDK.Validators;
using Localization.Strings;

namespace Configurator.SettingsValidator
{
    class MonitoringAddressValidator : ObjectValidator<MonitoringInfo>
    {
        protected override ValidationResult GetValidationResult()
        {
            // A null object yields an empty result, not a warning.
            if (ObjectToValidate == null)
                return ValidationResult.Empty;
            if (string.IsNullOrWhiteSpace(ObjectToValidate.MonitoringUrl))
                return new ValidationResult(GUISDK.ValidationStatus.Warning, Localization.Strings.Configurator.Monitoring.NotConfigured);
            if (!CheckMonitoringAddress(ObjectToValidate.MonitoringUrl))
                return new ValidationResult(GUISDK.ValidationStatus.Warning, Localization.Strings.Configurator.Monitoring.NotConfigured);
            return ValidationResult.Empty;

        }

        private bool CheckMonitoringAddress( string monitoringAddress)
        {
            // The address passes only if parsing and the port check throw nothing; any exception
            // gives false and so the same warning as an empty address.
            try
            {
                string hostName = monitoringAddress.GetHostFromUrl();
                int portNumber = monitoringAddress.GetPortFromUrl(8889);
                PortChecker.CheckIP4PortAvailability( hostName, portNumber);
                return true;
            }
            catch (System.Exception e)
            {
                return false;
            }
        }
    }
}
