/*
 * Turns the storage status of a server list item into a warning. Connect, Main and unlisted
 * statuses give the empty result. Update messages carry a version cut to three components. For a
 * storage disconnect, the text depends on the item's on/off status.
 */
using System;
using Gardalor.ClientServer;
using GUISDK.Validators;
using Configurator.TabServers.ListServers;
using CommonStrings = Localization.Strings;

namespace Configurator.SettingsValidator.TabServers
{
	internal class StorageStatusValidator : ObjectValidator<ServerItemVm>
	{
		private readonly ServerInfo _serverInfo;

		public StorageStatusValidator(ServerInfo serverInfo)
		{
			_serverInfo = serverInfo;
		}

		protected override ValidationResult GetValidationResult()
		{
			ServerItemVm serverItemVm = ObjectToValidate;
			var serverStorageStatus = serverItemVm.ServerStorageStatus;
			switch (serverStorageStatus)
			{
				case ServerStorageStatus.Connect:
					return GetEmptyValidationResult();
				case ServerStorageStatus.Main:
					return GetEmptyValidationResult();
				case ServerStorageStatus.NeedUpdateMainServer:
				case ServerStorageStatus.NeedUpdateServer:
					// Both server update statuses share this message, built from a fixed version
					// formatted with ToString(3).
					Version minSupportedServerVersion = new Version("3.6.84");
					string versionFormatted = minSupportedServerVersion.ToString(3);
					string messageForServerUpdate = string.Format(CommonStrings.Configurator.ServersTab.NeedUpdate, versionFormatted);
					return new ValidationResult(GUISDK.ValidationStatus.Warning, messageForServerUpdate);
				case ServerStorageStatus.NeedUpdateConfigurator:
					Version serverVersion = new Version(_serverInfo.ServerVersion);
					string serverVersionFormatted = serverVersion.ToString(3);
					string messageForConfiguratorUpdate = string.Format(CommonStrings.Configurator.ServersTab.NeedUpdateConfigurator, serverVersionFormatted);
					return new ValidationResult(GUISDK.ValidationStatus.Warning, messageForConfiguratorUpdate);
				case ServerStorageStatus.Disconnect:
					// A server that is still connected but has a disconnected storage gets
					// NeedTryFixServer. Otherwise the text is TryFixDisconnectError.
					if (serverItemVm.ServerOnOffStatus == ServerOnOffStatus.Connect)
						return new ValidationResult(GUISDK.ValidationStatus.Warning, CommonStrings.Configurator.ServersTab.NeedTryFixServer);

					return new ValidationResult(GUISDK.ValidationStatus.Warning, CommonStrings.Configurator.ServersTab.TryFixDisconnectError);
				default:
					return GetEmptyValidationResult();
			}
		}
	}
}
