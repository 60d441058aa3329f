using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;

namespace ActivityMonitoring.Common
{
    /// <summary>What the report is built for: the period (local times) and the zones chosen.</summary>
    public class StaffActivityReportState
    {
        private readonly List<StaffActivityReportZoneChannelContentDescription> _zones;

        public StaffActivityReportState(DateTime start, DateTime end, List<StaffActivityReportZoneChannelContentDescription> zones)
        {
            Start = start;
            End = end;
            _zones = zones.ToList();
        }

        public DateTime Start { get; }

        public DateTime End { get; }

        /// <summary>
        /// Reads the zones' activity events of the period from the archive, channel by channel (checking
        /// for cancellation between channels); null when the archive holds none of them.
        /// </summary>
        public StaffActivityReportData Build(IArchiveEventsReader archiveEventsReader, Action throwIfCancellationRequested)
        {
            var reportData = new Dictionary<Guid, Dictionary<Guid, ActivityMonitoringReportData>>();
            foreach (IGrouping<Guid, StaffActivityReportZoneChannelContentDescription> channel in _zones.GroupBy(zone => zone.ChannelId))
            {
                throwIfCancellationRequested();
                FindSpecialEventsResult found = archiveEventsReader.FindSpecialEvents(new SpecialEventsSearchParams(
                    SelectedItemsStrict<Guid>.CreateStrictSelective(new[] { channel.Key }), typeof(ActivityMonitoringEvent).GUID,
                    SelectedItems<EventCategories>.CreateAll(), Start.ToUniversalTime(), End.ToUniversalTime(), false, 0, int.MaxValue));
                var zones = channel.ToDictionary(zone => zone.Id);
                foreach (ActivityMonitoringEvent activity in (found?.Events ?? new IArchiveEvent[0]).Select(e => e.RawEvent).OfType<ActivityMonitoringEvent>())
                {
                    StaffActivityReportZoneChannelContentDescription zone;
                    if (!zones.TryGetValue(activity.ZoneId, out zone))
                    {
                        continue;
                    }
                    Dictionary<Guid, ActivityMonitoringReportData> channelData;
                    if (!reportData.TryGetValue(channel.Key, out channelData))
                    {
                        reportData[channel.Key] = channelData = new Dictionary<Guid, ActivityMonitoringReportData>();
                    }
                    ActivityMonitoringReportData zoneData;
                    if (!channelData.TryGetValue(zone.Id, out zoneData))
                    {
                        channelData[zone.Id] = zoneData = new ActivityMonitoringReportData(zone.Name);
                    }
                    zoneData.Add(activity.EventTime.ToLocalTime(), activity.Activity);
                }
            }
            return reportData.Count == 0 ? null : new StaffActivityReportData(Start, End, reportData);
        }
    }
}
