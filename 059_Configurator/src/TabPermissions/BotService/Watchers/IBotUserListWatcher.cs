/*
 * Declares an async authorized callback returning a bot service response, and a synchronous
 * unauthorized callback.
 */
using System.Threading.Tasks;
using Gardalor.MessengerBotIntegration.Responses;

namespace Configurator.TabPermissions.BotService.Watchers
{
	internal interface IBotUserListWatcher
	{
		Task<BotServiceResponse> AccountAuthorizedCallback();

		void AccountUnauthorizedCallback();
	}
}
