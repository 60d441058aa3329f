using System;
using System.Collections.Generic;

namespace ActivityMonitoring.Common
{
    /// <summary>A zone's activity over the report's period: one point (local time, share 0 to 1) per saved interval.</summary>
    public class ActivityMonitoringReportData
    {
        private readonly SortedDictionary<DateTime, double> _points = new SortedDictionary<DateTime, double>();

        public ActivityMonitoringReportData(string zoneName)
        {
            ZoneName = zoneName;
        }

        public string ZoneName { get; }

        public void Add(DateTime time, double activity)
        {
            _points[time] = activity;
        }

        /// <summary>The points in time order, as the chart takes them (Key: time, Value: activity).</summary>
        public Dictionary<DateTime, double> ToDictionary()
        {
            return new Dictionary<DateTime, double>(_points);
        }
    }
}
