/*
 * Holds one general-report row: a time range, the names of the zones it covers and their summed
 * entry and exit counts. Its hash uses only TimeFrom and TimeTo, which lets the generator merge
 * rows of different zones that cover the same range into one.
 */
using System;
using System.Collections.Generic;

namespace PlateRecognition.Report.Parking.Counting
{
    public class ParkingCountingGeneralRecord
    {
        public ParkingCountingGeneralRecord(DateTime timeFrom, DateTime timeTo, List<string> zoneNames, int inCount, int outCount)
        {
            TimeFrom = timeFrom;
            TimeTo = timeTo;
            ZoneNames = zoneNames;
            InCount = inCount;
            OutCount = outCount;
        }

        public DateTime TimeFrom { get; }
        public DateTime TimeTo { get; }
        public List<string> ZoneNames { get; }
        public int InCount { get; }
        public int OutCount { get; }

        public override int GetHashCode()
        {
            unchecked
            {
                var hash = TimeFrom.GetHashCode();
                hash = (hash * 397) ^ TimeTo.GetHashCode();
                return hash;
            }
        }
    }
}
