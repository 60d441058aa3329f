using System;

namespace CommonTools.DetectionAndTracking
{
    /// <summary>
    /// Набор этапов обнаружения, отслеживания и индексации
    /// </summary>
    [Flags]
    public enum DetectionAndTrackingOptions
    {
        /// <summary>
        /// Zero means no stage. HasFlag(NothingNeeded) is true for any value, so test for it with
        /// == instead.
        /// </summary>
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
    }
}
