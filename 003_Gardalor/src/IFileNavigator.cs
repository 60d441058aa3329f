/// <summary>
/// Steps from an archive file to the file after or before it.
/// </summary>
internal interface IFileNavigator
{
    ArchiveFile TryFindNextFile(ArchiveFile file);
    ArchiveFile TryFindPrevFile(ArchiveFile file);
}
