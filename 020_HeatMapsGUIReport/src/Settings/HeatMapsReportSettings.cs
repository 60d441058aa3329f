using System;
using System.Collections.Generic;
using System.Drawing;

namespace HeatMaps.GUI.Report.Settings
{
    /// <summary>What one set of heat maps is made of: the channels, the period, the pictures' size and the colour legend.</summary>
    public class HeatMapsReportSettings
    {
        public HeatMapsReportSettings(List<Guid> channels, HeatMapRequest request, Size reportSize, HeatMapColorLegendType colorLegendType)
        {
            Channels = new List<Guid>(channels);
            DisplayedChannel = request.DisplayedChannel;
            Detection.Start = request.Start;
            Detection.End = request.End;
            ReportSize = reportSize;
            ColorLegendType = colorLegendType;
        }

        /// <summary>A copy whose period can be changed alone (a slice of the report).</summary>
        public HeatMapsReportSettings(HeatMapsReportSettings settings)
        {
            Channels = new List<Guid>(settings.Channels);
            DisplayedChannel = settings.DisplayedChannel;
            Detection.Start = settings.Detection.Start;
            Detection.End = settings.Detection.End;
            ReportSize = settings.ReportSize;
            ColorLegendType = settings.ColorLegendType;
        }

        public List<Guid> Channels { get; }

        public Guid DisplayedChannel { get; }

        public DetectionPeriod Detection { get; } = new DetectionPeriod();

        public Size ReportSize { get; }

        public HeatMapColorLegendType ColorLegendType { get; }
    }
}
