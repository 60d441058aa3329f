using System;

namespace HeatMaps.GUI.Report.Settings
{
    /// <summary>The period a heat map covers (UTC).</summary>
    public class DetectionPeriod
    {
        public DateTime Start { get; set; }

        public DateTime End { get; set; }
    }
}
