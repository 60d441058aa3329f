using System;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing
{
    /// <summary>A command a client gives the decoding server.</summary>
    internal abstract class Command
    {
        protected Command(Guid id, Guid clientId)
        {
            Id = id;
            ClientId = clientId;
        }

        public Guid Id { get; }

        public Guid ClientId { get; }
    }
}
