using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Gardalor.Archiving;
using Gardalor.ScheduledReports;

namespace ActivityMonitoring.Common
{
    /// <summary>
    /// The staff activity report as an HTML page: the period, then a table per channel and zone with the
    /// activity (in per cent) at each time. Channels are named as the archive names them; a scheduled
    /// report's settings, when given, keep only their zones.
    /// </summary>
    public class ActivityMonitoringReportExportData
    {
        private readonly StaffActivityReportData _data;
        private readonly List<RawChannelInfo> _channels;
        private readonly IActivityMonitoringScheduledReportSettings _scheduledReportSettings;

        public ActivityMonitoringReportExportData(StaffActivityReportData data, List<RawChannelInfo> channels,
            IActivityMonitoringScheduledReportSettings scheduledReportSettings)
        {
            _data = data ?? throw new ArgumentNullException(nameof(data));
            _channels = channels ?? new List<RawChannelInfo>();
            _scheduledReportSettings = scheduledReportSettings;
        }

        public void ExportToHtml(string fileName)
        {
            File.WriteAllText(fileName, ToHtml(), Encoding.UTF8);
        }

        public string ToHtml()
        {
            var html = new StringBuilder();
            html.AppendLine("<html><head><meta charset=\"utf-8\"><title>" + Encode(Localization.Strings.Plugins.ActivityMonitoring.PluginName) + "</title></head><body>");
            html.AppendLine("<h1>" + Encode(Localization.Strings.Plugins.ActivityMonitoring.PluginName) + "</h1>");
            html.AppendLine("<p>" + Encode(_data.Start.ToString("g", CultureInfo.CurrentCulture)) + " - " + Encode(_data.End.ToString("g", CultureInfo.CurrentCulture)) + "</p>");
            foreach (KeyValuePair<Guid, Dictionary<Guid, ActivityMonitoringReportData>> channel in _data.ReportData)
            {
                string channelName = _channels.FirstOrDefault(c => c.Id == channel.Key)?.Name ?? channel.Key.ToString();
                foreach (KeyValuePair<Guid, ActivityMonitoringReportData> zone in channel.Value)
                {
                    if (_scheduledReportSettings != null && !_scheduledReportSettings.ZoneIds.Contains(zone.Key))
                    {
                        continue;
                    }
                    html.AppendLine("<h2>" + Encode(channelName) + ": " + Encode(zone.Value.ZoneName) + "</h2>");
                    html.AppendLine("<table border=\"1\" cellspacing=\"0\"><tr><th>" + Encode(Localization.Strings.Plugins.ActivityMonitoring.Time)
                                    + "</th><th>" + Encode(Localization.Strings.Plugins.ActivityMonitoring.Activity) + "</th></tr>");
                    foreach (KeyValuePair<DateTime, double> point in zone.Value.ToDictionary())
                    {
                        html.AppendLine("<tr><td>" + Encode(point.Key.ToString("g", CultureInfo.CurrentCulture)) + "</td><td>"
                                        + Math.Round(point.Value * 100).ToString(CultureInfo.InvariantCulture) + " %</td></tr>");
                    }
                    html.AppendLine("</table>");
                }
            }
            html.AppendLine("</body></html>");
            return html.ToString();
        }

        private static string Encode(string text)
        {
            return WebUtility.HtmlEncode(text);
        }
    }
}
