/// <summary>
/// Holds two numeric threshold constants, a primary and a lower secondary one.
/// </summary>
internal static class DetectionThresholds
{
    public const double PrimaryThreshold = 33;

    public const double SecondaryThreshold = 10;
}
