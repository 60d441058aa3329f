/*
 * Warns when the edited channel is bound to no server. It looks up the server by the channel's Id
 * from the general settings and returns OK if a server is found; otherwise it returns a warning
 * with the empty general server help text.
 */
using Configurator.Common;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK;
using GUISDK.Validators;
using Localization.Strings.Configurator;

namespace Configurator.SettingsValidator.Archive
{
	internal class ServerArchiveSettingsAvailabilityValidator : Validator
	{
		private readonly IChannelArchiveSettings _channelArchiveSettings;
		private readonly IChannelServerProvider _channelServerProvider;

		public ServerArchiveSettingsAvailabilityValidator(IChannelArchiveSettings channelArchiveSettings,
			IChannelServerProvider channelServerProvider)
		{
			_channelArchiveSettings = channelArchiveSettings;
			_channelServerProvider = channelServerProvider;
		}

		protected override ValidationResult GetValidationResult()
		{
			var channelId = _channelArchiveSettings.ChannelGeneralSettings.Id;

			// The lookup also reports whether that server holds more than one channel, but only
			// the returned server decides the result here.
			bool hasMoreThanOneChannelOnServer;
            var server = _channelServerProvider.GetServerByChannelId(channelId, out hasMoreThanOneChannelOnServer);

			if (server != null)
				return new ValidationResult(ValidationStatus.OK, string.Empty);

			return new ValidationResult(ValidationStatus.Warning,
				ChannelSettingsEditor.GeneralServerIsEmptyHelp);
		}
	}
}
