/// <summary>
/// Attaches a FileLinks value to an ArchiveFile through a single write method.
/// </summary>
internal interface IFileLinkWriter
{
    void AddFileLink(ArchiveFile file, FileLinks fileLinks);
}
