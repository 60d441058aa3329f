using System;

namespace Gardalor.Archiving
{
    /// <summary>Points at a frame of a source by its time stamp (and the frame's number when known).</summary>
    [Serializable, GardalorSerializable]
    public class FrameLink
    {
        public Guid srcid;

        public DateTime timestmp;

        public long? frameNum;

        public FrameLink(Guid srcId, DateTime timeStamp, long? frameNumber)
        {
            srcid = srcId;
            timestmp = timeStamp;
            frameNum = frameNumber;
        }
    }
}
