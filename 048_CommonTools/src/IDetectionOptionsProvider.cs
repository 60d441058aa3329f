/*
 * Exposes the DetectionAndTrackingOptions flags a source has enabled.
 */
using CommonTools.DetectionAndTracking;

public interface IDetectionOptionsProvider
{
    DetectionAndTrackingOptions DetectionOptions { get; }
}
