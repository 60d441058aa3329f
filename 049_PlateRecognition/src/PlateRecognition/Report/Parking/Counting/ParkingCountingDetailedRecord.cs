/*
 * Holds one detailed-report row for a single zone update. It records when the update happened, the
 * zone's name, the count that event reported and the plate text. It also holds the car groups
 * found for that plate, empty when the plate has no car record, and the vehicle direction.
 */
using System;
using System.Collections.Generic;
using PlateRecognition.Common;
using AutoVPRSPlugin.Core.Events;

namespace PlateRecognition.Report.Parking.Counting
{
    public class ParkingCountingDetailedRecord
    {
        public ParkingCountingDetailedRecord(
            DateTime timeStamp,
            string zoneName,
            int carCount,
            string plateText,
            IReadOnlyList<CarGroup> groups,
            Directions direction)
        {
            TimeStamp = timeStamp;
            ZoneName = zoneName;
            CarCount = carCount;
            PlateText = plateText;
            Groups = groups;
            Direction = direction;
        }

        public DateTime TimeStamp { get; }
        public string ZoneName { get; }
        public int CarCount { get; }
        public string PlateText { get; }
        public IReadOnlyList<CarGroup> Groups { get; }
        public Directions Direction { get; }
    }
}
