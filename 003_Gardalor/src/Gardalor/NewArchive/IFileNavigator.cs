/*
 * Finds the next or previous archive file relative to a given one.
 */
namespace Gardalor.NewArchive
{
    internal interface IFileNavigator
    {
        ArchiveFile TryFindNextFile(ArchiveFile file);

        ArchiveFile TryFindPrevFile(ArchiveFile file);
    }
}
