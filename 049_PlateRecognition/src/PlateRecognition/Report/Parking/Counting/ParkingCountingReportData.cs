/*
 * Bundles the three views built from one filtered event list: general rows per time cell, detailed
 * rows per event, and compact summed counts per cell. Each list is stored as passed in.
 */
using System.Collections.Generic;

namespace PlateRecognition.Report.Parking.Counting
{
    public class ParkingCountingReportData
    {
        public ParkingCountingReportData(IReadOnlyList<ParkingCountingGeneralRecord> generalRecords, IReadOnlyList<ParkingCountingDetailedRecord> detailedRecords, IReadOnlyList<ParkingCountingCompactRecord> compactRecords)
        {
            GeneralRecords = generalRecords;
            DetailedRecords = detailedRecords;
            CompactRecords = compactRecords;
        }

        public IReadOnlyList<ParkingCountingGeneralRecord> GeneralRecords { get; }

        public IReadOnlyList<ParkingCountingDetailedRecord> DetailedRecords { get; }

        public IReadOnlyList<ParkingCountingCompactRecord> CompactRecords { get; }
    }
}
