using System;
using System.Collections.Generic;
using Gardalor.ScheduledReports;
using PlateRecognition.Settings;

namespace AutoVPRSPlugin
{
    /// <summary>
    /// A scheduled plate report: which report (plate events, parking traffic or parking counting), the
    /// parking zones of a parking report and the car groups whose cars it lists (none: all cars).
    /// </summary>
    [Serializable]
    [AlarusSerializable]
    public class PlateScheduledReportSettings : IScheduledReportSettings
    {
        public ScheduledReportContentType ContentType { get; set; }

        public List<Guid> ParkingZoneIds { get; set; } = new List<Guid>();

        public List<Guid> GroupIds { get; set; } = new List<Guid>();

        public List<Guid> ChannelIds { get; set; } = new List<Guid>();

        public List<Gardalor.Action_.TimeInterval> Intervals { get; set; }

        public ScheduledReportType ScheduledReportType { get; set; }

        public ReportPeriod Period { get; set; }

        public static PlateScheduledReportSettings GetDefaultSettings()
        {
            return new PlateScheduledReportSettings { ContentType = ScheduledReportContentType.Standard };
        }
    }
}
