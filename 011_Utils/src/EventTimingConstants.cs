/// <summary>
/// Shared constants for frame duration in milliseconds and minimum point spacing.
/// </summary>
internal static class EventTimingConstants
{
    public const double FrameDurationMs = 33.0;
    public const double MinPointSpacing = 10.0;
}
