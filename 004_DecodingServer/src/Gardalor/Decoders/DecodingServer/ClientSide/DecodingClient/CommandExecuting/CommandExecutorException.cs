using System;

namespace Gardalor.Decoders.DecodingServer.ClientSide.DecodingClient.CommandExecuting
{
    /// <summary>A command could not be given to the decoding server or got no answer.</summary>
    [Serializable]
    internal class CommandExecutorException : Exception
    {
        public CommandExecutorException(string message)
            : base(message)
        {
        }

        public CommandExecutorException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
