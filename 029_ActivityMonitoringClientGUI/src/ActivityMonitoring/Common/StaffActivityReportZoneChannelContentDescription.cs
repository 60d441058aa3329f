using System;
using Gardalor;

namespace ActivityMonitoring.Common
{
    /// <summary>A zone of a channel in the report's tree: named as the zone, identified by the zone's id.</summary>
    public class StaffActivityReportZoneChannelContentDescription : ISecObjectOrChanelDescription
    {
        public StaffActivityReportZoneChannelContentDescription(string name, Guid channelId, Guid zoneId)
        {
            Name = name;
            ChannelId = channelId;
            Id = zoneId;
        }

        public Guid Id { get; }

        public string Name { get; }

        public Guid ChannelId { get; }
    }
}
