/*
 * Maps a chart step to a fixed duration and floors a timestamp to the start of its step, keeping
 * the timestamp's DateTimeKind. Unknown steps give a zero span, or the timestamp unchanged.
 */
using System;

namespace PlateRecognition.Report.Parking.Counting
{
    public static class ChartStepExtensions
    {
        public static TimeSpan ConvertToTimeSpan(this ChartStep step)
        {
            switch (step)
            {
                case (ChartStep.Minute):
                    return TimeSpan.FromMinutes(1);
                case (ChartStep.TenMinutes):
                    return TimeSpan.FromMinutes(10);
                case (ChartStep.Hour):
                    return TimeSpan.FromHours(1);
                case (ChartStep.Day):
                    return TimeSpan.FromDays(1);
                case (ChartStep.Month):
                    // A month is a fixed 30 days here, while TruncateDateTime floors to the first
                    // calendar day of the month.
                    return TimeSpan.FromDays(30);
                default:
                    return TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Seconds and sub-second parts are always dropped, and larger steps also zero the finer
        /// date parts.
        /// </summary>
        public static DateTime TruncateDateTime(this ChartStep step, DateTime source)
        {
            switch (step)
            {
                case (ChartStep.Minute):
                    return new DateTime(source.Year, source.Month, source.Day, source.Hour, source.Minute, 0,
                        source.Kind);
                case (ChartStep.TenMinutes):
                    // Integer division floors the minute, so 14:37:52 becomes 14:30:00.
                    return new DateTime(source.Year, source.Month, source.Day, source.Hour, source.Minute / 10 * 10,
                        0,
                        source.Kind);
                case (ChartStep.Hour):
                    return new DateTime(source.Year, source.Month, source.Day, source.Hour, 0, 0, source.Kind);
                case (ChartStep.Day):
                    return new DateTime(source.Year, source.Month, source.Day, 0, 0, 0, source.Kind);
                case (ChartStep.Month):
                    return new DateTime(source.Year, source.Month, 1, 0, 0, 0, source.Kind);
                default:
                    return source;
            }
        }
    }
}
