using System;
using Gardalor.DecodingProviding;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing
{
    /// <summary>Starts decoding a channel's stream for the client.</summary>
    internal class InsertCommand : Command
    {
        public InsertCommand(Guid id, Guid clientId, DecodingChannelParameters parameters)
            : base(id, clientId)
        {
            Parameters = parameters;
        }

        public DecodingChannelParameters Parameters { get; }
    }
}
