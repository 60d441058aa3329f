namespace Gardalor.Config
{
    /// <summary>
    /// How a channel's motion detection is configured: the old per-channel setup, or New (zones with
    /// their own minimum object size).
    /// </summary>
    public enum MdConfigModes
    {
        Old,
        EnableAnalyticsMdOnCameraDisableUtvMd,
        New
    }
}
