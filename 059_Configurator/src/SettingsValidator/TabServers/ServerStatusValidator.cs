/*
 * Maps a server's on/off status to a warning with a matching message. A connected server, and any
 * status without its own case, gives the empty result.
 */
using GUISDK.Validators;
using Configurator.TabServers.ListServers;
using CommonStrings = Localization.Strings;

namespace Configurator.SettingsValidator.TabServers
{
	internal class ServerStatusValidator : ObjectValidator<ServerOnOffStatus>
	{
		protected override ValidationResult GetValidationResult()
		{
			switch (ObjectToValidate)
			{
				case ServerOnOffStatus.Connect:
					return GetEmptyValidationResult();
				case ServerOnOffStatus.Disconnect:
					return new ValidationResult(GUISDK.ValidationStatus.Warning, CommonStrings.Configurator.ServersTab.ServerDisconnectError);
				case ServerOnOffStatus.LicenceError:
					return new ValidationResult(GUISDK.ValidationStatus.Warning, CommonStrings.Configurator.ServersTab.ServerLicenseError);
				// IncorrectConfig shows the ServerBlockedError message. Each problem status is
				// only a warning, never an error.
				case ServerOnOffStatus.IncorrectConfig:
					return new ValidationResult(GUISDK.ValidationStatus.Warning, CommonStrings.Configurator.ServersTab.ServerBlockedError);
				case ServerOnOffStatus.ArchiveFilesCorrupted:
					return new ValidationResult(GUISDK.ValidationStatus.Warning, CommonStrings.Configurator.ServersTab.ServerArchiveError);
				default:
					return GetEmptyValidationResult();
			}
		}
	}
}
