/*
 * Holds the work-time intervals spent in one zone and totals their length for display;
 * IntervalsLength sums each interval's exit minus entry time through Sum, and
 * IntervalsLengthString formats that total with localized hour and minute patterns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FaceRecognition.Settings;
using GUISDK.Helpers;
using Localization.Strings;


namespace FaceRecognition.Client.Report
{
    internal class WorkTimeIntervalsInZone : BaseViewModel, IDisposable
    {
        public WorkTimeIntervalsInZone(WorkTimeZone zone)
        {
            Intervals = new ObservableCollection<WorkTimeIntervalVm>();
            Zone = zone;
        }

        public ObservableCollection<WorkTimeIntervalVm> Intervals
        {
            get => NotifyPropertyGet(() => Intervals);
            private set => NotifyPropertySet(() => Intervals, value);
        }

        public WorkTimeZone Zone
        {
            get => NotifyPropertyGet(() => Zone);
            private set => NotifyPropertySet(() => Zone, value);
        }

        /// <summary>
        /// An empty collection totals zero, and an interval whose exit is before its entry
        /// subtracts from the total.
        /// </summary>
        public TimeSpan IntervalsLength => Sum(Intervals.Select(i =>
            i.ExitingFromZoneLocalDateTime - i.EnteringInZoneLocalDateTime));

        public string IntervalsLengthString
        {
            get
            {
                TimeSpan interval = IntervalsLength;

                // Whole days are folded into the hours: 1 day 2 h 5 min formats as 26 h 5 min.
                if ((int)interval.TotalHours > 0)
                    return string.Format(FaceRecognitionPlugin.Reports.HourAndMinute, (int)interval.TotalHours, interval.Minutes);

                // Under one hour only minutes are shown, so 45 min 50 s displays as 45 min;
                // seconds are always dropped.
                return string.Format(FaceRecognitionPlugin.Reports.Minute, interval.Minutes);
            }
        }

        /// <summary>
        /// Adds the spans as long ticks; LINQ's long Sum throws OverflowException if the total
        /// overflows.
        /// </summary>
        public static TimeSpan Sum(IEnumerable<TimeSpan> timeSpanCollection)
        {
            return new TimeSpan(timeSpanCollection.Sum(t => t.Ticks));
        }

        public void Dispose()
        {
            Intervals.Clear();
            Zone = null;
        }
    }
}
