/*
 * Turns a bot service response into at most one message box. HandleErrors returns false for a
 * successful response and true after it has shown an error. Each status can have its own
 * caller-supplied text, and the localized default is used when that text is null.
 */
using Gardalor.MessengerBotIntegration.Responses;
using GUISDK;
using Localization.Strings;

namespace Configurator.TabPermissions.BotService.ResponseHandlers
{
    internal class ErrorResponseHandler : IErrorResponseHandler
    {
        private readonly IUserInteractiveService _userInteractiveService;

        public ErrorResponseHandler(IUserInteractiveService userInteractiveService)
        {
            _userInteractiveService = userInteractiveService;
        }

        /// <summary>
        /// Callers often pass the overrides by position, so the order of the parameters is part of
        /// the contract. For example, the sixth override fills dataForbiddenMessage, which is used
        /// for LicenseForbidden.
        /// </summary>
        public bool HandleErrors(BotServiceResponse botServiceResponse, 
                                    string connectionErrorMessage =         null, 
                                    string serverErrorMessage =             null, 
                                    string unknownErrorMessage =            null, 
                                    string dataConflictMessage =            null, 
                                    string dataForbiddenMessage =           null,
                                    string resourceNotFoundMessage =        null,
                                    string dataNotModifiedMessage =         null,
                                    string badRequestMessage =              null,
                                    string conditionFailedMessage =         null,
                                    string authorizationFailedMessage =     null)
        {
            string message;
            switch (botServiceResponse.GetResultStatus())
            {
                case ResultStatus.Success:
                    // Success shows nothing and returns false, so callers can continue.
                    return false;
                case ResultStatus.ConnectionError:
                    message = connectionErrorMessage                 ?? Strings.Configurator.BotService.ResponseError.ConnectionError;
                    break;
                case ResultStatus.DataConflict:
                    message = dataConflictMessage                    ?? Strings.Configurator.BotService.ResponseError.DataConflictMessage;
                    break;
                case ResultStatus.LicenseForbidden:
                    // A license refusal uses the dataForbidden override, since no parameter has
                    // the license name.
                    message = dataForbiddenMessage                   ?? Strings.Configurator.BotService.ResponseError.DataForbiddenMessage;
                    break;
                case ResultStatus.ServerError:
                    message = serverErrorMessage                     ?? Strings.Configurator.BotService.ResponseError.ServerError;
                    break;
                case ResultStatus.ResourceNotFound:
                    message = resourceNotFoundMessage                ?? Strings.Configurator.BotService.ResponseError.ResourceNotFoundMessege;
                    break;
                case ResultStatus.DataNotModified:
                    message = dataNotModifiedMessage                 ?? Strings.Configurator.BotService.ResponseError.DataNotModifiedMessege;
                    break;
                case ResultStatus.BadRequest:
                    message = badRequestMessage                      ?? Strings.Configurator.BotService.ResponseError.BadRequestMessage;
                    break;
                case ResultStatus.ConditionFailed:
                    message = conditionFailedMessage                 ?? Strings.Configurator.BotService.ResponseError.ConditionFailedMessage;
                    break;
                case ResultStatus.AuthorizationFailed:
                    message = authorizationFailedMessage             ?? Strings.Configurator.BotService.ResponseError.AuthorizationFailed;
                    break;
                // Unknown and any status not listed here share the unknown-error text.
                case ResultStatus.Unknown:
                default:
                    message = unknownErrorMessage                    ?? Strings.Configurator.BotService.ResponseError.UnknownError;
                    break;
            }

            // Every status except Success reaches this point, so a true result always means the
            // user has seen a message.
            _userInteractiveService.ShowInfo(message);
            return true;
        }


    }
}
