using System;
using System.Windows;
using Gardalor;
using GUISDK;

namespace FaceRecognition.Settings
{
    /// <summary>
    /// A camera's settings for the complete module (and visitor statistics): the light module's
    /// settings, and whether covered and turned faces are recognized too.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public sealed class CompleteFaceChannelSettings : IFaceRecognitionChannelSettings
    {
        public CompleteFaceChannelSettings(Rect minObjectSize, Rect maxObjectSize, ZoneBase zone, float unknownFaceThreshold, int minTrajLenForAnalyse,
            FaceDetectorSenstivity faceDetectorSenstivity, FaceTimePreset timeBetweenDetections, string dbId, bool recognizeCoveredFaces, bool recognizeRotatedFaces)
        {
            MinObjectSize = minObjectSize;
            MaxObjectSize = maxObjectSize;
            Zone = zone;
            UnknownFaceThreshold = unknownFaceThreshold;
            MinTrajLenForAnalyse = minTrajLenForAnalyse;
            FaceDetectorSenstivity = faceDetectorSenstivity;
            TimeBetweenDetections = timeBetweenDetections;
            DbId = dbId;
            RecognizeCoveredFaces = recognizeCoveredFaces;
            RecognizeRotatedFaces = recognizeRotatedFaces;
        }

        public Rect MinObjectSize { get; }

        public Rect MaxObjectSize { get; }

        public ZoneBase Zone { get; }

        public float UnknownFaceThreshold { get; }

        public int MinTrajLenForAnalyse { get; }

        public FaceDetectorSenstivity FaceDetectorSenstivity { get; }

        public FaceTimePreset TimeBetweenDetections { get; }

        public string DbId { get; }

        public bool RecognizeCoveredFaces { get; }

        public bool RecognizeRotatedFaces { get; }

        /// <summary>The light module's defaults, with covered faces recognized and turned ones not.</summary>
        public static CompleteFaceChannelSettings GetDefaultSettings()
        {
            return ConvertFromLightSettings(LightFaceChannelSettings.GetDefaultSettings());
        }

        /// <summary>A camera moved from the light module keeps its settings (the light module recognizes covered faces, not turned ones).</summary>
        public static CompleteFaceChannelSettings ConvertFromLightSettings(LightFaceChannelSettings light)
        {
            return new CompleteFaceChannelSettings(light.MinObjectSize, light.MaxObjectSize, light.Zone, light.UnknownFaceThreshold, light.MinTrajLenForAnalyse,
                light.FaceDetectorSenstivity, light.TimeBetweenDetections, light.DbId, light.RecognizeCoveredFaces, light.RecognizeRotatedFaces);
        }
    }
}
