/*
 * Contract for turning an HTTP status code into a ResultStatus.
 */
using Gardalor;
using Gardalor.MessengerBotIntegration.Responses;
using System.Net;

internal interface IStatusCodeMapper : IService
{
    ResultStatus MapStatusCode(HttpStatusCode statusCode);
}
