using System;
using System.Windows;
using GUISDK;

namespace AbandonedObject.Common
{
    /// <summary>
    /// A channel's abandoned object detector settings, as its settings window edits them: the scene,
    /// sensitivity and mode, the time an object must stay to be taken for left, the smallest and largest
    /// object (in fractions of the frame) and the zone watched (null: the whole frame).
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class AbandonedObjectSettings
    {
        public SceneQuality SceneQuality { get; set; } = SceneQuality.Normal;

        public DetectionSensitivity Sensitivity { get; set; } = DetectionSensitivity.Medium;

        public PerfMode PerfMode { get; set; } = PerfMode.Normal;

        public TimeSpan AlarmTime { get; set; } = TimeSpan.FromSeconds(60);

        /// <summary>AlarmTime in seconds.</summary>
        public double AlarmTimeSec => AlarmTime.TotalSeconds;

        public Rect MinObjectSizeRect { get; set; } = new Rect(0, 0, 0.05, 0.05);

        public Rect MaxObjectSizeRect { get; set; } = new Rect(0, 0, 0.5, 0.5);

        /// <summary>MinObjectSizeRect, as the detector reads it.</summary>
        public Rect MinObjectSize => MinObjectSizeRect;

        /// <summary>MaxObjectSizeRect, as the detector reads it.</summary>
        public Rect MaxObjectSize => MaxObjectSizeRect;

        public ZoneBase Zone { get; set; }
    }
}
