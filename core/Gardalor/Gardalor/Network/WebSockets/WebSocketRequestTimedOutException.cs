using System;
using Gardalor.ClientServer.WebSockets;

namespace Gardalor.Network.WebSockets
{
    /// <summary>
    /// No response came to a command sent over a web socket in time.
    /// </summary>
    [Serializable]
    public class WebSocketRequestTimedOutException : GardalorException
    {
        public WebSocketRequestTimedOutException(Guid requestId, CommandType commandType)
            : base("No response to " + commandType + " command " + requestId + " in time.")
        {
            RequestId = requestId;
            CommandType = commandType;
        }

        public Guid RequestId { get; }

        public CommandType CommandType { get; }
    }
}
