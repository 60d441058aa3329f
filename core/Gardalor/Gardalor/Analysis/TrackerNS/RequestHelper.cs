using System;
using System.Linq;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Analysis.TrackerNS
{
    /// <summary>Answers requests about the people counters from the event archive.</summary>
    public static class RequestHelper
    {
        /// <summary>The totals of the channel's people counter at that time: the latest saved before it, or null when none was saved.</summary>
        public static PeopleCountingEvent GetPeopleCounters(IArchiveEventsReader archiveEventsReader, Guid channelId, DateTime timeUtc)
        {
            var searchParams = new SpecialEventsSearchParams(SelectedItemsStrict<Guid>.CreateStrictSelective(new[] { channelId }),
                typeof(PeopleCountingEvent).GUID, SelectedItems<EventCategories>.CreateAll(), null, timeUtc, false, 0, 1, null, null);
            return archiveEventsReader.FindSpecialEvents(searchParams).Events.Select(e => e.RawEvent).FirstOrDefault() as PeopleCountingEvent;
        }
    }
}
