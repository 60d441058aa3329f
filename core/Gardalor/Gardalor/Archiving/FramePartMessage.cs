using System;

namespace Gardalor.Archiving
{
    /// <summary>
    /// One answer of a streamed search: a found frame part (none in a progress or end message), the
    /// time the search has reached, and whether the search is finished.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class FramePartMessage
    {
        public FramePartMessage(FramePartLink link, DateTime time, bool isFinished)
        {
            Link = link;
            Time = time;
            IsFinished = isFinished;
        }

        public FramePartLink Link { get; }

        public DateTime Time { get; }

        public bool IsFinished { get; }
    }
}
