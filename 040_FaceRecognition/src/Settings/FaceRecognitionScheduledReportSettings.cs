using System;
using System.Collections.Generic;
using Gardalor.ScheduledReports;

namespace FaceRecognition.Settings
{
    /// <summary>
    /// A scheduled face report: the channels, form, period and daily windows of every scheduled
    /// report, and the face groups whose persons it lists (none: every face).
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class FaceRecognitionScheduledReportSettings : IScheduledReportSettings
    {
        public List<Guid> GroupIds { get; set; } = new List<Guid>();

        public List<Guid> ChannelIds { get; set; } = new List<Guid>();

        public List<Gardalor.Action_.TimeInterval> Intervals { get; set; }

        public ScheduledReportType ScheduledReportType { get; set; }

        public ReportPeriod Period { get; set; }

        public static FaceRecognitionScheduledReportSettings GetDefaultSettings()
        {
            return new FaceRecognitionScheduledReportSettings();
        }
    }
}
