namespace Gardalor.MessengerBotIntegration.Responses
{
    /// <summary>How a call to the bot service ended, as read from its HTTP status.</summary>
    public enum ResultStatus
    {
        Success,
        ConnectionError,
        DataConflict,
        LicenseForbidden,
        ServerError,
        ResourceNotFound,
        DataNotModified,
        BadRequest,
        ConditionFailed,
        AuthorizationFailed,
        Unknown,

        /// <summary>Success under the name the server's bot client reads.</summary>
        Ok = Success,

        /// <summary>ConnectionError under the name the server's bot client reads: the service gave no answer.</summary>
        ConnectionRefused = ConnectionError
    }
}
