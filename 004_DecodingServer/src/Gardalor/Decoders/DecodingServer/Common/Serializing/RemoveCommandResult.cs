using System;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing
{
    /// <summary>The answer to a remove command: the decoder removed.</summary>
    internal class RemoveCommandResult : CommandResult
    {
        public RemoveCommandResult(Guid commandId, int decoderId)
            : base(commandId)
        {
            DecoderId = decoderId;
        }

        public int DecoderId { get; }
    }
}
