using System;
using GUISDK.Helpers;

namespace FaceRecognition.Client.Report
{
    /// <summary>One stay of a person in a work-time zone: when the person came in and went out (local time).</summary>
    internal class WorkTimeIntervalVm : BaseViewModel
    {
        public WorkTimeIntervalVm(DateTime enteringInZoneLocalDateTime, DateTime exitingFromZoneLocalDateTime)
        {
            EnteringInZoneLocalDateTime = enteringInZoneLocalDateTime;
            ExitingFromZoneLocalDateTime = exitingFromZoneLocalDateTime;
        }

        public DateTime EnteringInZoneLocalDateTime { get; }

        public DateTime ExitingFromZoneLocalDateTime { get; }
    }
}
