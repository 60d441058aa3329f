/*
 * Reads the file links that belong to a given archive file.
 */
namespace Gardalor.NewArchive
{
    internal interface IFileLinkLoader
    {
        FileLink LoadFileLinks(ArchiveFile file);
    }
}
