using System;

namespace Gardalor.PlatformDependent
{
    /// <summary>What is known of the platforms servers run on (the enums are read as PlatformInfo.X).</summary>
    public static partial class PlatformInfo
    {
        /// <summary>
        /// The features the platform the server runs on leaves out.
        /// </summary>
        [Flags]
        public enum PlatformDisabledFeatures : long
        {
            None = 0,
            DisableSounds = 1L << 0,
            DisableFaceDetector = 1L << 1,
            DisableInteractiveSearch = 1L << 2,
            DisablePlateRecognitionVit = 1L << 3,
            DisableTracker = 1L << 4,
            DisablePeopleCounting = 1L << 5,
            DisableCrowdCounting = 1L << 6,
            DisableHeatMap = 1L << 7,
            DisableQueueCounter = 1L << 8,
            DisableAbandonedObjects = 1L << 9,
            DisableFishEyeLens = 1L << 10,
            DisablePlateRecognitionAutoMarshal = 1L << 11,
            DisableActivityMonitoring = 1L << 12,
            DisableSmokeFireDetector = 1L << 13,
            DisablePeopleCounter3D = 1L << 14,
            DisableHardHatDetection = 1L << 15,
            DisableShelfFullness = 1L << 16,
            DisableLightFaceRecognition = 1L << 17,
            DisableCompleteFaceRecognition = 1L << 18,
            DisableVisitorStatisticsFaceRecognition = 1L << 19,
            DisablePosTerminal = 1L << 20,
            AutoUpdate = 1L << 21,
            NetworkDrivesEditor = 1L << 22,
            Multicast = 1L << 23,
            DortevikIntegration = 1L << 24,
            Watchdog = 1L << 25,
            OnvifServer = 1L << 26,
            ExternalSystemSync = 1L << 27,
            /// <summary>The same flag as Multicast, under the name the servers tab reads.</summary>
            NoMulticast = Multicast,
            /// <summary>The same flag as DisableSounds, under the name the analytics page reads.</summary>
            Sound = DisableSounds,
        }
    }
}
