using System;

namespace Gardalor
{
    /// <summary>
    /// One stream of one channel; two descriptors are equal when both the channel and the stream are.
    /// </summary>
    public class ChannelDescriptor : IEquatable<ChannelDescriptor>
    {
        public ChannelDescriptor(Guid channelId, StreamTypes streamType)
        {
            ChannelId = channelId;
            StreamType = streamType;
        }

        public Guid ChannelId { get; }

        public StreamTypes StreamType { get; }

        public bool Equals(ChannelDescriptor other)
        {
            return other != null && ChannelId == other.ChannelId && StreamType == other.StreamType;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ChannelDescriptor);
        }

        public override int GetHashCode()
        {
            return ChannelId.GetHashCode() ^ (int)StreamType;
        }

        public override string ToString()
        {
            return ChannelId + "/" + StreamType;
        }
    }
}
