/*
 * Holds two shared double constants; LongInterval is six times ShortInterval.
 */
namespace Gardalor.NewArchive
{
    internal static class ArchiveIntervals
    {
        public const double LongInterval = 30000d;

        public const double ShortInterval = 5000d;
    }
}
