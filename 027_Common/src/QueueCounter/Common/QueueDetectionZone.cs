/*
 * Describes one queue detection zone: its polygon, whose name serves as the zone name, plus its
 * smoothing mode, sensitivity, alert threshold and alert flag. Everything is read-only after
 * construction except the backing Id, which the deserialization callback may fill in.
 */
using System;
using System.Runtime.Serialization;
using Gardalor;
using GUISDK;
using ZoneData = QueueCounter.Common.QueueZone;

namespace QueueCounter.Common
{
    [Serializable]
    [GardalorSerializable]
    public sealed class QueueDetectionZone
    {
        /// <summary>
        /// OptionalField lets data stored without an id still load, and OnDeserialized then puts a
        /// fresh Guid in place of the empty one.
        /// </summary>
        [OptionalField] 
        private Guid _id;

        public ZonePolygon Contour { get; }
        public bool ShouldAlertOnMaxCount { get; }
        public int MaxAllowedCount { get; }

        public Sensitivity Sensitivity { get; }
        public SmoothingMode SmoothingMode { get; }

        public QueueDetectionZone(Guid id, ZonePolygon contour, SmoothingMode smoothingMode,
            Sensitivity sensitivity, int maxAllowedCount, bool shouldAlertOnMaxCount)
        {
            _id = id;
            Contour = contour;
            SmoothingMode = smoothingMode;
            Sensitivity = sensitivity;
            MaxAllowedCount = maxAllowedCount;
            ShouldAlertOnMaxCount = shouldAlertOnMaxCount;
        }

        public Guid Id => _id;
        public string Name => Contour.Name;

        /// <summary>
        /// Each call makes a new Guid, and the zone starts with threshold 0, alerts off, 10-second
        /// smoothing and medium sensitivity.
        /// </summary>
        public static QueueDetectionZone GetDefaultZone()
        {
            ZonePolygon zonePolygon = new ZonePolygon(Localization.Strings.MacroscopSDK.ZoneDefaultName + " 1");

            return new QueueDetectionZone(Guid.NewGuid(), zonePolygon, SmoothingMode.Interval10Sec,
                Sensitivity.Medium, 0, false);
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (_id == default(Guid))
                _id = Guid.NewGuid();
        }
    }
}
