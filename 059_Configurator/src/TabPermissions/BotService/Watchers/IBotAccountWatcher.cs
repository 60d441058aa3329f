/*
 * Declares two async callbacks: one gets account credentials with an open wait dialog, the other
 * gets bot settings.
 */
using System.Threading.Tasks;
using Gardalor.MessengerBotIntegrationDTO;
using Configurator.Common;

namespace Configurator.TabPermissions.BotService.Watchers
{
	internal interface IBotAccountWatcher
	{
		Task AccountRegistredCallback(AccountCredential credentials, IWaitDialog openedDialog);

		Task AccountAuthorizedCallback(BotServiceSettings botSettings);
	}
}
