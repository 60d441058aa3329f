/*
 * Declares error handling for a bot service response, with an optional message for each error
 * kind.
 */
using Gardalor.MessengerBotIntegration.Responses;

namespace Configurator.TabPermissions.BotService.ResponseHandlers
{
	internal interface IErrorResponseHandler
	{
		/// <summary>
		/// Every message defaults to null, so callers name only the ones they need.
		/// </summary>
		bool HandleErrors(BotServiceResponse botServiceResponse,
			string connectionErrorMessage = null,
			string serverErrorMessage = null,
			string unknownErrorMessage = null,
			string dataConflictMessage = null,
			string dataForbiddenMessage = null,
			string resourceNotFoundMessage = null,
			string dataNotModifiedMessage = null,
			string badRequestMessage = null,
			string conditionFailedMessage = null,
			string authorizationFailedMessage = null);
	}
}
