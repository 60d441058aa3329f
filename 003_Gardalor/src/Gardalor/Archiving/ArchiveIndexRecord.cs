using System;

namespace Gardalor.Archiving
{
    /// <summary>Where a channel's frame lies in an archive file: the record's position, its channel, type and time.</summary>
    public class ArchiveIndexRecord
    {
        public ArchiveIndexRecord(Guid channelId, FrameTypes frameType, DateTime timeStamp, long position)
        {
            ChannelId = channelId;
            FrameType = frameType;
            TimeStamp = timeStamp;
            Position = position;
        }

        public Guid ChannelId { get; }

        public FrameTypes FrameType { get; }

        public DateTime TimeStamp { get; }

        public long Position { get; }
    }
}
