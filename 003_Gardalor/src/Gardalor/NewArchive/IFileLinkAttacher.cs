/*
 * Attaches a set of file links to an archive file.
 */
namespace Gardalor.NewArchive
{
    internal interface IFileLinkAttacher
    {
        void AttachLinks(ArchiveFile file, FileLink links);
    }
}
