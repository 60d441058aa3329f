/*
 * Holds one compact-report point: a cell's end boundary and the summed car count of all zones for
 * that cell.
 */
using System;

namespace PlateRecognition.Report.Parking.Counting
{
    public class ParkingCountingCompactRecord
    {
        public ParkingCountingCompactRecord(DateTime timeStampUtc, int carCount)
        {
            TimeStampUtc = timeStampUtc;
            CarCount = carCount;
        }

        public DateTime TimeStampUtc { get; }
        public int CarCount { get; }
    }
}
