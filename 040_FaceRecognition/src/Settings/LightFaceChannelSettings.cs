/*
 * Holds one channel's face settings in readonly fields that the constructor sets. It adds a
 * factory for default settings and two helpers that turn the sensitivity and time presets into
 * values. The covered and rotated flags are fixed, not stored, and a deserialization hook replaces
 * a missing DbId with an empty string.
 */
using Gardalor;
using GUISDK;
using System;
using System.Runtime.Serialization;
using System.Windows;

namespace FaceRecognition.Settings
{
    [Serializable]
    [GardalorSerializable]
    public sealed class LightFaceChannelSettings : IFaceRecognitionChannelSettings
    {
        /// <summary>
        /// Marked OptionalField, so data without these fields reads them as the enum's zero value.
        /// </summary>
        [OptionalField]
        private readonly FaceDetectorSenstivity _faceDetectorSensitivity;

        [OptionalField]
        private readonly FaceTimePreset _timeBetweenDetections;

        public FaceTimePreset TimeBetweenDetections => _timeBetweenDetections;

        private readonly int _minTrajLenForAnalyse;

        private readonly ZoneBase _zone;

        private readonly Rect _maxObjectSize;

        private readonly Rect _minObjectSize;

        private readonly float _unknownFaceThreshold;

        /// <summary>
        /// Unlike the other fields, this one is not readonly, because the deserialization hook
        /// assigns it.
        /// </summary>
        [OptionalField]
        private string _dbId;

        public LightFaceChannelSettings(Rect minObjectSize, Rect maxObjectSize, ZoneBase zone, float unknownFaceThreshold, int minTrajLenForAnalyse,
            FaceDetectorSenstivity fDSenstivity, FaceTimePreset timeBetweenDetections, string dbId)
        {
            _minObjectSize = minObjectSize;
            _maxObjectSize = maxObjectSize;
            _zone = zone;
            _unknownFaceThreshold = unknownFaceThreshold;
            _minTrajLenForAnalyse = minTrajLenForAnalyse;

            _faceDetectorSensitivity = fDSenstivity;
            _timeBetweenDetections = timeBetweenDetections;

            _dbId = dbId;
        }

        public Rect MinObjectSize => _minObjectSize;

        public Rect MaxObjectSize => _maxObjectSize;

        public ZoneBase Zone => _zone;

        public float UnknownFaceThreshold => _unknownFaceThreshold;

        public int MinTrajLenForAnalyse => _minTrajLenForAnalyse;

        public FaceDetectorSenstivity FaceDetectorSenstivity => _faceDetectorSensitivity;

        /// <summary>
        /// RecognizeCoveredFaces is always true and RecognizeRotatedFaces is always false, whatever
        /// the constructor receives.
        /// </summary>
        public bool RecognizeCoveredFaces => true;

        public bool RecognizeRotatedFaces => false;

        public string DbId => _dbId;

        /// <summary>
        /// Builds the defaults: a minimum box 0.1 by 0.1 at (0.1, 0.1), a maximum box 0.5 by 0.5 at
        /// (0.3, 0.5), an empty zone, Medium sensitivity, a five-second interval and an empty DbId.
        /// </summary>
        public static LightFaceChannelSettings GetDefaultSettings()
        {
            var minObjSize = new Rect(0.1, 0.1, 0.1, 0.1);
            var maxObjSize = new Rect(0.3, 0.5, 0.5, 0.5);
            var zone = new ZoneBase();
            var defTime = FaceTimePreset.FiveSeconds;
            var id = String.Empty;

            return new LightFaceChannelSettings(minObjSize, maxObjSize, zone, Constants.DEFAULT_UNKNOWN_FACE_THRESHOLD, Constants.DEFAULT_MIN_TRAJ_LEN,
                FaceDetectorSenstivity.Medium, defTime, id);
        }

        /// <summary>
        /// Maps each preset to a number that falls as sensitivity rises, from 0.98 at Minimum to
        /// 0.3 at Maximum. A value outside the five named members, such as a cast integer, reaches
        /// the throw.
        /// </summary>
        public static float FaceDetectorSensitivityValue(FaceDetectorSenstivity s)
        {
            switch (s)
            {
                case FaceDetectorSenstivity.Minimum:
                    return 0.98f;
                case FaceDetectorSenstivity.Low:
                    return 0.9f;
                case FaceDetectorSenstivity.Medium:
                    return 0.7f;
                case FaceDetectorSenstivity.High:
                    return 0.5f;
                case FaceDetectorSenstivity.Maximum:
                    return 0.3f;
            }
            throw new ArgumentException("Unknown face detector sensitivity value " + s.ToString());
        }

        /// <summary>
        /// Maps each preset to its time span, so OneMinute gives 60 seconds; an undefined value
        /// throws ArgumentException.
        /// </summary>
        public static TimeSpan TimeBetweenDetectionsValue(FaceTimePreset s)
        {
            switch (s)
            {
                case FaceTimePreset.Zero:
                    return TimeSpan.FromSeconds(0);
                case FaceTimePreset.FiveSeconds:
                    return TimeSpan.FromSeconds(5);
                case FaceTimePreset.ThirtySeconds:
                    return TimeSpan.FromSeconds(30);
                case FaceTimePreset.OneMinute:
                    return TimeSpan.FromSeconds(60);
            }
            throw new ArgumentException("Unknown time preset value " + s.ToString());
        }

        [OnDeserialized]
        private void OnDeserializedMethod(StreamingContext context)
        {
            // Первая версия настроек имела пустое значение. При десериализации присваем пустую строку.
            if (_dbId == null) _dbId = string.Empty;
        }
    }

}
