/// <summary>
/// Checks that a folder reads and rewrites its folder index, per folder index key.
/// </summary>
internal interface IFileAccessChecker
{
    bool CanRead(ArchiveFolderIndexKey key);
    bool TryRewriteFolderIndex(ArchiveFolderIndexKey key);
}
