namespace Gardalor.ClientServer.RawProcessors.ExternalCommands
{
    /// <summary>The status codes of the older external commands API, sent as numbers in its answers.</summary>
    public enum McOldLegacyStatusCode
    {
        Success = 0,
        BadRequest = 1,
        UnknownCommand = 2,
        ClientNotFound = 3,
        InternalError = 4
    }
}
