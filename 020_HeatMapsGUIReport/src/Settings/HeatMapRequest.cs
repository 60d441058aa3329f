using System;
using System.Collections.Generic;

namespace HeatMaps.GUI.Report.Settings
{
    /// <summary>The heat maps asked for: the channels, the one shown first and the period (UTC).</summary>
    public class HeatMapRequest
    {
        public HeatMapRequest(Guid displayedChannel, List<Guid> channelIds, DateTime start, DateTime end)
        {
            DisplayedChannel = displayedChannel;
            ChannelIds = channelIds;
            Start = start;
            End = end;
        }

        public Guid DisplayedChannel { get; }

        public List<Guid> ChannelIds { get; }

        public DateTime Start { get; }

        public DateTime End { get; }
    }
}
