using System;
using System.Collections.Generic;
using Gardalor.Archiving;

namespace Gardalor.NewArchive
{
    /// <summary>Where a recording file's frames are: each frame's time, type, offset and length in the file.</summary>
    public class FileLinks
    {
        /// <summary>The bytes one link takes in an index.</summary>
        public const int LinkSize = 24;

        public List<FrameLinkEntry> Links { get; } = new List<FrameLinkEntry>();

        public long DataLength => Links.Count * (long)LinkSize;
    }

    public class FrameLinkEntry
    {
        public FrameLinkEntry(DateTime time, FrameTypes frameType, long offset, int length)
        {
            Time = time;
            FrameType = frameType;
            Offset = offset;
            Length = length;
        }

        public DateTime Time { get; }

        public FrameTypes FrameType { get; }

        public long Offset { get; }

        public int Length { get; }
    }

    /// <summary>The links of a file made by reading the file through, for a file whose index was lost.</summary>
    public class GeneratedIndex : FileLinks
    {
    }
}
