using System.Net;
using Gardalor;
using Gardalor.MessengerBotIntegration.Responses;

/// <summary>Reads the bot service's HTTP status as the result of a call.</summary>
internal class HttpStatusCodeConverter : IService, IStatusCodeMapper
{
    public ResultStatus MapStatusCode(HttpStatusCode statusCode)
    {
        switch (statusCode)
        {
            case HttpStatusCode.OK:
            case HttpStatusCode.Created:
            case HttpStatusCode.NoContent:
                return ResultStatus.Ok;
            case HttpStatusCode.BadRequest:
                return ResultStatus.BadRequest;
            case HttpStatusCode.Unauthorized:
                return ResultStatus.AuthorizationFailed;
            case HttpStatusCode.Forbidden:
                return ResultStatus.LicenseForbidden;
            case HttpStatusCode.NotFound:
                return ResultStatus.ResourceNotFound;
            case HttpStatusCode.Conflict:
                return ResultStatus.DataConflict;
            case HttpStatusCode.NotModified:
                return ResultStatus.DataNotModified;
            case HttpStatusCode.PreconditionFailed:
                return ResultStatus.ConditionFailed;
            default:
                return (int)statusCode >= 500 ? ResultStatus.ServerError : ResultStatus.Unknown;
        }
    }
}
