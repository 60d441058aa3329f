using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Gardalor.Archiving
{
    /// <summary>
    /// The header of an archive file (kept in its side files "hdr" and "copy.hdr" and at byte 100 of
    /// the file): the file's and its drive's ids, the database it belongs to, where the next record is
    /// written, the time span of its frames and what it holds of each channel.
    /// </summary>
    [ProtoContract]
    public class ArchiveFileHeader
    {
        public ArchiveFileHeader()
        {
        }

        public ArchiveFileHeader(Guid fileId, Guid logicDriveId)
        {
            FileId = fileId;
            LogicDriveId = logicDriveId;
        }

        [ProtoMember(1)]
        public Guid FileId { get; set; }

        [ProtoMember(2)]
        public Guid LogicDriveId { get; set; }

        [ProtoMember(3)]
        public Guid DbId { get; set; }

        /// <summary>Where the next record is written.</summary>
        [ProtoMember(4)]
        public long FilePosition { get; set; }

        /// <summary>The header changed since it was last saved.</summary>
        [ProtoMember(5)]
        public bool Changed { get; set; }

        [ProtoMember(6)]
        public DateTime? MinDateTime { get; set; }

        [ProtoMember(7)]
        public DateTime? MaxDateTime { get; set; }

        [ProtoMember(8)]
        public List<ArchiveFileHeaderItem> Items { get; set; } = new List<ArchiveFileHeaderItem>();

        public List<Guid> ChannelsGuids => Items.Select(item => item.SrcId).ToList();

        /// <summary>The channel's item, or null; the caller keeps other threads away from the header.</summary>
        public ArchiveFileHeaderItem GetHeaderItem_THREAD_UNSAFE(Guid channelId)
        {
            return Items.FirstOrDefault(item => item.SrcId == channelId);
        }

        public DateTime? GetLastFrameDateTime(Guid srcId, FrameTypes frameType)
        {
            ArchiveFileHeaderItem item = GetHeaderItem_THREAD_UNSAFE(srcId);
            if (item == null)
            {
                return null;
            }
            return frameType == FrameTypes.Video ? item.LastVideoFrameDateTime : item.LastAudioFrameDateTime;
        }
    }
}
