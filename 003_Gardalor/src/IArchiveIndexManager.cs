/// <summary>
/// Contract to add and remove archive indexes, and to load them along with the current one.
/// </summary>
internal interface IArchiveIndexManager
{
    void AddIndex(ArchiveIndex index);
    bool TryLoadIndexes(out ArchiveIndex currentIndex, out System.Collections.Generic.List<ArchiveIndex> indexes);
    void RemoveIndex(ArchiveIndex index);
}
