using System;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing
{
    /// <summary>What the decoding server answers to a command.</summary>
    internal abstract class CommandResult
    {
        protected CommandResult(Guid commandId)
        {
            CommandId = commandId;
        }

        public Guid CommandId { get; }
    }
}
