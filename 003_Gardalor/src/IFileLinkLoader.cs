/// <summary>
/// Loads the FileLinks for a given ArchiveFile and returns them.
/// </summary>
internal interface IFileLinkLoader
{
    FileLinks LoadFileLinks(ArchiveFile file);
}
