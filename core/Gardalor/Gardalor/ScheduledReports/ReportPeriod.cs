using System;

namespace Gardalor.ScheduledReports
{
    /// <summary>The time a report covers: PeriodLength long, counted from PeriodStart (UTC).</summary>
    [Serializable]
    public class ReportPeriod
    {
        public ReportPeriod(DateTime periodStart, TimeSpan periodLength)
        {
            PeriodStart = periodStart;
            PeriodLength = periodLength;
        }

        public DateTime PeriodStart { get; }

        public TimeSpan PeriodLength { get; }

        public DateTime StartTimeUtc => PeriodStart;

        public DateTime EndTimeUtc => PeriodStart + PeriodLength;
    }
}
