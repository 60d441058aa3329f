namespace Gardalor.ClientServer.WebSockets
{
    /// <summary>
    /// Makes the responses to web socket commands.
    /// </summary>
    public interface ICommandResponseFactory : IService
    {
        CommandResponse CreateSucceededCommandResponse(BaseClientCommand command);

        CommandResponse CreateFailedCommandResponse(string message, BaseClientCommand command);

        CommandResponse CreateFailedCommandResponse(string message, CommandType commandType);
    }
}
