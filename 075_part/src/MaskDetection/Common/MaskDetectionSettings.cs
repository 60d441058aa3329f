using System;
using System.Windows;
using GUISDK;

namespace MaskDetection.Common
{
    /// <summary>
    /// A channel's mask detector settings, as its settings window builds them: the face detector's
    /// sensitivity, the smallest and largest face (in fractions of the frame) and the zone watched.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class MaskDetectionSettings
    {
        public MaskDetectionSettings(FaceDetectorSenstivity faceDetectorSensitivity, Rect minObjectSize, Rect maxObjectSize, ZoneBase zone)
        {
            FaceDetectorSensitivity = faceDetectorSensitivity;
            MinObjectSize = minObjectSize;
            MaxObjectSize = maxObjectSize;
            Zone = zone;
        }

        public FaceDetectorSenstivity FaceDetectorSensitivity { get; }

        public Rect MinObjectSize { get; }

        public Rect MaxObjectSize { get; }

        /// <summary>Null until a zone is drawn.</summary>
        public ZoneBase Zone { get; }
    }
}
