using System;
using System.Windows;

namespace Gardalor.Archiving
{
    /// <summary>
    /// A found part of a frame: the object id on a source at a time, its box in frame fractions, the
    /// frame picture when there is one, the object's serialized index and, for objects of a track, the
    /// track as its group.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class FramePartLink
    {
        public FramePartLink(Guid srcid, Guid id, DateTime timestmp, byte[] frame, Rect position, byte[] index, FramePartLinkType type)
        {
            this.srcid = srcid;
            this.id = id;
            this.timestmp = timestmp;
            this.frame = frame;
            this.position = position;
            this.index = index;
            this.type = type;
        }

        public Guid srcid;

        public Guid id;

        public DateTime timestmp;

        public byte[] frame;

        public Rect position;

        public byte[] index;

        public FramePartLinkType type;

        public Guid GroupId { get; set; }
    }
}
