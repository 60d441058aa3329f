/*
 * Outcome codes for reading a file; Success is first, so it is the zero default.
 */
namespace Gardalor.NewArchive
{
    internal enum FileReadingStatuses
    {
        Success,
        ReachEndOfFile,
        ReadErrorOccured,
        NeedDependens,
    }
}
