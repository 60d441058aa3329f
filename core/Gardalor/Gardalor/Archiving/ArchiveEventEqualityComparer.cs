using System.Collections.Generic;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Archiving
{
    /// <summary>
    /// Archive events are the same when they are of one type, one channel and one time.
    /// </summary>
    public class ArchiveEventEqualityComparer : IEqualityComparer<IArchiveEvent>
    {
        public bool Equals(IArchiveEvent x, IArchiveEvent y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            return x != null && y != null && x.ChannelId == y.ChannelId
                   && x.RawEvent.GetType() == y.RawEvent.GetType() && x.RawEvent.EventTime == y.RawEvent.EventTime;
        }

        public int GetHashCode(IArchiveEvent archiveEvent)
        {
            return archiveEvent.ChannelId.GetHashCode() ^ archiveEvent.RawEvent.EventTime.GetHashCode();
        }
    }
}
