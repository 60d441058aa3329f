using System;
using System.Text;
using Gardalor.Network.WebSockets.Dto;
using Newtonsoft.Json;

namespace Gardalor.ClientServer.WebSockets
{
    /// <summary>
    /// A success answers the command's RequestId with Ok and no content; a failure with Error and an
    /// ErrorResponse that holds the message.
    /// </summary>
    internal class CommandResponseFactory : ICommandResponseFactory
    {
        public CommandResponse CreateSucceededCommandResponse(BaseClientCommand command)
        {
            return new CommandResponse(command.RequestId, command.CommandType, MessageCode.Ok, null);
        }

        public CommandResponse CreateFailedCommandResponse(string message, BaseClientCommand command)
        {
            return CreateFailed(message, command.RequestId, command.CommandType);
        }

        public CommandResponse CreateFailedCommandResponse(string message, CommandType commandType)
        {
            return CreateFailed(message, Guid.Empty, commandType);
        }

        private static CommandResponse CreateFailed(string message, Guid requestId, CommandType commandType)
        {
            var error = new ErrorResponse { ErrorParams = new ErrorParams { Message = message } };
            return new CommandResponse(requestId, commandType, MessageCode.Error, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(error)));
        }
    }
}
