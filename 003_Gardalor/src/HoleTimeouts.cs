/// <summary>
/// Hole timeouts in milliseconds: 30000 for archive holes, 5000 for short ones.
/// </summary>
internal static class HoleTimeouts
{
    public const double ArchiveHoleTimeoutMs = 1000 * 30;
    public const double ShortHoleTimeoutMs = 1000 * 5;
}
