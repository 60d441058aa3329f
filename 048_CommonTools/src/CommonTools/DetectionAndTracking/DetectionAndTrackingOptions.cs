/*
 * Bit flags for detection, tracking and indexing stages; each value is a distinct power of two, so
 * stages combine with bitwise OR (MotionObjects | Tracking gives 260), and NothingNeeded, zero,
 * means no stage is set.
 */
using System;

namespace CommonTools.DetectionAndTracking
{
    /// <summary>
    /// Набор этапов обнаружения, отслеживания и индексации
    /// </summary>
    [Flags]
    public enum DetectionAndTrackingOptions
    {
        NothingNeeded = 0,
        DetectingYolo = 1,
        DetectingHumanOpenCv = 2,
        Tracking = 4,
        HumanColorIndexing = 8,
        VehicleAttribIndexing = 16,
        HumanEmbeddingIndexing = 32,
        VehicleEmbeddingIndexing = 64,
        SkeletonDetectAndFilter = 128,
        MotionObjects = 256,
        TrackingMotionObjects = 512,
        TrackerAdvanced = 1024,
        EnableMainDetector = 2048,
        EnableFilterSecondPipeline = 4096,
        /// <summary>The names the interactive search's channel settings ask the stages by.</summary>
        OnlyMotionDetection = MotionObjects,
        SimpleMotionTracker = TrackingMotionObjects,
        AdvancedMotionTracker = TrackerAdvanced,
        /// <summary>
        /// Stage values resume at 8192, the next bit after EnableFilterSecondPipeline (4096), since
        /// the three aliases above reuse existing bits.
        /// </summary>
        FaceDetectionAndRecognition = 8192,
        FaceDetection = 16384,
        AdvancedPeopleTracker = 32768,
        AutoDetectionRecognize = 65536,
        AdvancedCarTracker = 131072,
    }
}
