/*
 * Three file states; WritingAndReading is first, so it is the zero default.
 */
namespace Gardalor.NewArchive
{
    internal enum FileStatuses
    {
        WritingAndReading,
        Reading,
        WaitingDeletion,
    }
}
