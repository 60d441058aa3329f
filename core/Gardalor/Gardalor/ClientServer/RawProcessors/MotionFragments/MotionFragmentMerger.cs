using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.ClientServer.RawProcessors.MotionFragments
{
    /// <summary>
    /// Joins the motion events of each camera, taken in time order, into fragments: a part that
    /// begins no later than the tolerance after the current fragment ends extends it. At most limit
    /// fragments are made.
    /// </summary>
    public class MotionFragmentMerger
    {
        /// <summary>Joins parts that overlap or touch.</summary>
        public List<MotionFragment> MergeFragmentParts(IEnumerable<IArchiveEvent> events, int limit)
        {
            return MergeFragmentParts(events, 0, limit);
        }

        public List<MotionFragment> MergeFragmentParts(IEnumerable<IArchiveEvent> events, int toleranceMs, int limit)
        {
            var fragments = new List<MotionFragment>();
            var open = new Dictionary<Guid, MotionFragment>();
            foreach (IArchiveEvent archiveEvent in events)
            {
                var motion = (MotionDetectedEvent)archiveEvent.RawEvent;
                DateTime from = DateTime.SpecifyKind(motion.EventTime, DateTimeKind.Utc);
                DateTime to = DateTime.SpecifyKind(motion.EndMotionTimeUtc, DateTimeKind.Utc);
                MotionFragment current;
                if (open.TryGetValue(archiveEvent.ChannelId, out current) && from <= current.ToTimeUtc.AddMilliseconds(toleranceMs))
                {
                    if (to > current.ToTimeUtc)
                    {
                        current.ToTimeUtc = to;
                    }
                    continue;
                }
                if (fragments.Count >= limit)
                {
                    break;
                }
                current = new MotionFragment(archiveEvent.ChannelId, from, to);
                open[archiveEvent.ChannelId] = current;
                fragments.Add(current);
            }
            return fragments;
        }
    }
}
