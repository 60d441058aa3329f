using AbandonedObject.Common;

/// <summary>
/// The tracker's parameters from the user's settings: the mode sets how many frames cover the
/// detection time (and half as many before it), the scene's quality how far a pixel may vary and still
/// count as unchanged, and the sensitivity how plain a place may be and still be looked at.
/// </summary>
internal static class SettingsFactory
{
    public static DetectionParameters CreateDetectionParameters(AbandonedObjectSettings settings)
    {
        int baseFrames = settings.PerfMode == PerfMode.Fast ? 4 : 8;
        double noise = settings.SceneQuality == SceneQuality.Good ? 1 : settings.SceneQuality == SceneQuality.Normal ? 1.5 : 2;
        return new DetectionParameters
        {
            BaseFrames = baseFrames,
            ExtraFrames = baseFrames / 2,
            MaxKeyFrames = 8,
            ColorTolerance = settings.Sensitivity == DetectionSensitivity.High ? 0.02 : settings.Sensitivity == DetectionSensitivity.Medium ? 0.05 : 0.1,
            IntensityTolerance = 0.5 * noise,
            ContrastTolerance = 0.1 * noise,
            EdgeTolerance = 0.1 * noise,
        };
    }
}
