using System;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing
{
    /// <summary>Tells the decoding server the client still runs.</summary>
    internal class KeepAliveCommand : Command
    {
        public KeepAliveCommand(Guid id, Guid clientId)
            : base(id, clientId)
        {
        }
    }
}
