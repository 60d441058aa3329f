/// <summary>
/// Checks read and write access per folder index key.
/// </summary>
internal interface IFileAccessChecker
{
    bool CanRead(ArchiveFolderIndexKey key);
    bool CanWrite(ArchiveFolderIndexKey key);
}
