using System;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing
{
    /// <summary>Stops decoding a channel's stream for the client.</summary>
    internal class RemoveCommand : Command
    {
        public RemoveCommand(Guid id, Guid clientId, Guid channelId, int streamId, int flags)
            : base(id, clientId)
        {
            ChannelId = channelId;
            StreamId = streamId;
            Flags = flags;
        }

        public Guid ChannelId { get; }

        public int StreamId { get; }

        public int Flags { get; }
    }
}
