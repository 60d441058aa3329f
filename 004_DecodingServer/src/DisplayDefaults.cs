/// <summary>
/// Holds shared constants: record and retry limits, a default count, a threshold, two ratios, an
/// upper limit and an 800 by 600 default size.
/// </summary>
class DisplayDefaults {
    public const int MaxRecords = 10000;
    public const int RetryCount = 3;
    public const int DefaultCount = 6;
    public const int HealthThreshold = 70;
    public const double UpperLimit = 80;
    public const double LowRatio = 0.7;
    public const double HighRatio = 0.9;
    public static readonly Gardalor.Int32Size DefaultSize = new
        Gardalor.Int32Size(800, 600);
}
