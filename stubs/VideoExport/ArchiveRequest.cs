// Stands in for the export request of the video exporter (Gardalor.Gui.Exporting), which can't be had
// here: what to export, a channel's archive over an interval. The stand-in exporter reads only the
// channel and the interval.
using System;
using Gardalor.Action_;
using Gardalor.Config;

namespace Gardalor.Gui.Exporting
{
    public class ArchiveRequest
    {
        public ArchiveRequest(Guid channelId, string channelName, bool addHvc1TagForHevc, RotationModes rotationMode, Guid devTypeId,
            bool exportFromDevice, TimeZoneInfo timeZone, TimeInterval interval)
        {
            ChannelId = channelId;
            Interval = interval;
        }

        public Guid ChannelId { get; }

        public TimeInterval Interval { get; }
    }
}
