using System;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing
{
    /// <summary>The answer to a keep-alive command.</summary>
    internal class KeepAliveCommandResult : CommandResult
    {
        public KeepAliveCommandResult(Guid commandId)
            : base(commandId)
        {
        }
    }
}
