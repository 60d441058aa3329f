/*
 * Result of report generation: the finished stay records plus a list of leftover events, which
 * TrafficReportDataGenerator passes as null.
 */
using System.Collections.Generic;
using PlateRecognition.Events;

namespace PlateRecognition.Report.Parking.Traffic
{
    public class ParkingTrafficReportData
    {
        public ParkingTrafficReportData(IReadOnlyList<ParkingTrafficRecord> completeRecords,
            IReadOnlyList<ParkingZoneStatusUpdatedEvent> remainingEvents)
        {
            CompleteRecords = completeRecords;
            RemainingEvents = remainingEvents;
        }

        public IReadOnlyList<ParkingTrafficRecord> CompleteRecords { get; }
        public IReadOnlyList<ParkingZoneStatusUpdatedEvent> RemainingEvents { get; }
    }
}
