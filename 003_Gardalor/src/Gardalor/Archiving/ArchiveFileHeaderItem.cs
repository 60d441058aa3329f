using System;
using ProtoBuf;

namespace Gardalor.Archiving
{
    /// <summary>
    /// What an archive file holds of one channel: its name and archive type, where its first
    /// independent video frame is, and the times of its last video and sound frames.
    /// </summary>
    [ProtoContract]
    public class ArchiveFileHeaderItem
    {
        [ProtoMember(1)]
        public Guid SrcId { get; set; }

        [ProtoMember(2)]
        public string ChName { get; set; }

        [ProtoMember(3)]
        public ArchiveChannelType ArchiveChannelType { get; set; }

        [ProtoMember(4)]
        public long? FirstIndependentFramePosition { get; set; }

        [ProtoMember(5)]
        public DateTime? FirstIndependentFrameDateTime { get; set; }

        [ProtoMember(6)]
        public DateTime? LastVideoFrameDateTime { get; set; }

        [ProtoMember(7)]
        public DateTime? LastAudioFrameDateTime { get; set; }
    }
}
