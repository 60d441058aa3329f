using System;
using System.Collections.Generic;
using System.Drawing;
using Gardalor;
using Gardalor.Archiving;
using HeatMaps.Common;
using HeatMaps.GUI.Report.Settings;

namespace HeatMaps.GUI.Report
{
    /// <summary>
    /// Sums each channel's recorded heat map intervals of the period and paints the sum at the report's
    /// size: quiet cells dark blue, busier ones through green and yellow to red for the busiest (or, with
    /// the logarithmic legend, by the logarithm of their activity). A channel that is no longer in the
    /// configuration, or has no interval in the period, has no picture.
    /// </summary>
    public class HeatMapsPicturesGenerator : HeatMapsPicturesGeneratorBase
    {
        private readonly IArchiveEventsReader _archiveEventsReader;
        private readonly IPluginsConfigReader _configReader;
        private readonly ArchiveIntervalsReceiver _archiveIntervalsReceiver;

        public HeatMapsPicturesGenerator(IArchiveEventsReader archiveEventsReader, IPluginsConfigReader configReader, ArchiveIntervalsReceiver archiveIntervalsReceiver)
        {
            _archiveEventsReader = archiveEventsReader;
            _configReader = configReader;
            _archiveIntervalsReceiver = archiveIntervalsReceiver;
        }

        public override void Generate(HeatMapsReportSettings settings)
        {
            Dispose();
            SuccessfulChannels.Clear();
            foreach (Guid channelId in settings.Channels)
            {
                List<HeatMapDataEvent> intervals = _configReader.FindChannel(channelId) == null
                    ? new List<HeatMapDataEvent>()
                    : _archiveIntervalsReceiver.GetIntervals(_archiveEventsReader, channelId, settings.Detection.Start, settings.Detection.End);
                SuccessfulChannels[channelId] = intervals.Count > 0;
                if (intervals.Count > 0)
                {
                    PicturesByChannel[channelId] = Paint(intervals, settings.ReportSize, settings.ColorLegendType);
                }
            }
        }

        private static Bitmap Paint(List<HeatMapDataEvent> intervals, Size size, HeatMapColorLegendType legend)
        {
            int width = intervals[0].Width, height = intervals[0].Height;
            var sum = new long[width * height];
            foreach (HeatMapDataEvent interval in intervals)
            {
                if (interval.Width == width && interval.Height == height)
                {
                    for (int cell = 0; cell < sum.Length; cell++)
                    {
                        sum[cell] += interval.Activity[cell];
                    }
                }
            }
            long max = 1;
            foreach (long value in sum)
            {
                max = Math.Max(max, value);
            }
            var picture = new Bitmap(size.Width, size.Height);
            for (int y = 0; y < size.Height; y++)
            {
                for (int x = 0; x < size.Width; x++)
                {
                    long value = sum[y * height / size.Height * width + x * width / size.Width];
                    double share = legend == HeatMapColorLegendType.Logarithmic ? Math.Log(1 + value) / Math.Log(1 + max) : value / (double)max;
                    picture.SetPixel(x, y, ColorOf(share));
                }
            }
            return picture;
        }

        /// <summary>0: dark blue; then blue, green, yellow, and 1: red.</summary>
        private static Color ColorOf(double share)
        {
            if (share <= 0)
            {
                return Color.FromArgb(0, 0, 64);
            }
            if (share < 0.25)
            {
                return Color.FromArgb(0, (int)(share * 4 * 255), 255);
            }
            if (share < 0.5)
            {
                return Color.FromArgb(0, 255, (int)((0.5 - share) * 4 * 255));
            }
            if (share < 0.75)
            {
                return Color.FromArgb((int)((share - 0.5) * 4 * 255), 255, 0);
            }
            return Color.FromArgb(255, (int)(Math.Max(0, 1 - share) * 4 * 255), 0);
        }
    }
}
