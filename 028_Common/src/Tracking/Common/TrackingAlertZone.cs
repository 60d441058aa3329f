using System;
using System.Collections.Generic;
using System.Windows;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Analysis.VideoAnalysts;
using CommonTools.Algorithms.Tracking;
using Newtonsoft.Json;
using AlertZoneType = CommonTools.Algorithms.Tracking.AlertZoneType;

namespace Tracking.Common
{
    /// <summary>
    /// Tracking alert zone that adds a time value and the detection classes and subclasses the zone
    /// reacts to. Both short constructors set time to 30 and pass only the zone type to the base.
    /// The JSON constructor restores every field, including id, name, points and direction. All
    /// three added values are read-only after construction.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class TrackingAlertZone : AlertZone
    {
        public TrackingAlertZone(AlertZoneType type) :
            base(type)
        {
            _time = 30;
            // The default zone watches cars and persons, limited to the listed vehicle and
            // motorcycle subclasses. Any subclass outside these flags is excluded.
            _detectionClasses = DetectionClasses.Car | DetectionClasses.Person;
            _detectionSubClasses = DetectionSubClasses.Car | DetectionSubClasses.Bus | DetectionSubClasses.Truck
                        | DetectionSubClasses.MotoLicensed | DetectionSubClasses.MotoPlate | DetectionSubClasses.MotoRider | DetectionSubClasses.MotoRiders2 | DetectionSubClasses.MotoWithPlateRussia;
        }

        public TrackingAlertZone(AlertZoneType type, DetectionClasses detectionClasses, DetectionSubClasses detectionSubClasses) :
            base(type)
        {
            _time = 30;
            _detectionClasses = detectionClasses;
            _detectionSubClasses = detectionSubClasses;
        }

        /// <summary>
        /// Json.NET binds these parameters by name to the serialized properties, so renaming a
        /// parameter breaks deserialization of stored zones.
        /// </summary>
        [JsonConstructor]
        public TrackingAlertZone(Guid zoneId, string name, AlertZoneType type, List<Point> points, AlertZoneDirection direction,
            int time, DetectionClasses detectionClasses, DetectionSubClasses detectionSubClasses) :
            base(zoneId, name, type, points, direction)
        {
            _time = time;
            _detectionClasses = detectionClasses;
            _detectionSubClasses = detectionSubClasses;
        }

        public int Time => _time;
        public DetectionClasses DetectionClasses => _detectionClasses;
        public DetectionSubClasses DetectionSubClasses => _detectionSubClasses;

        private readonly int _time;
        private readonly DetectionClasses _detectionClasses;
        private readonly DetectionSubClasses _detectionSubClasses;
    }
}
