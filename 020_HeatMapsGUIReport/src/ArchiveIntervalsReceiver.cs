using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;
using HeatMaps.Common;

namespace HeatMaps.GUI.Report
{
    /// <summary>Receives from the archive the intervals a channel's heat map analyst recorded within a period.</summary>
    public class ArchiveIntervalsReceiver
    {
        /// <summary>The recorded intervals (UTC) that lie within start to end, oldest first.</summary>
        public List<HeatMapDataEvent> GetIntervals(IArchiveEventsReader archiveEventsReader, Guid channelId, DateTime start, DateTime end)
        {
            FindSpecialEventsResult found = archiveEventsReader.FindSpecialEvents(new SpecialEventsSearchParams(
                SelectedItemsStrict<Guid>.CreateStrictSelective(new[] { channelId }), typeof(HeatMapDataEvent).GUID,
                SelectedItems<EventCategories>.CreateAll(), start, end, false, 0, int.MaxValue));
            return (found?.Events ?? new IArchiveEvent[0]).Select(e => e.RawEvent).OfType<HeatMapDataEvent>()
                .Where(e => e.IntervalStart.ToUniversalTime() >= start.ToUniversalTime() && e.EventTime.ToUniversalTime() <= end.ToUniversalTime())
                .OrderBy(e => e.EventTime)
                .ToList();
        }
    }
}
