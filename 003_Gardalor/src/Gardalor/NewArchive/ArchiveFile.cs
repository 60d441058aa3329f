namespace Gardalor.NewArchive
{
    /// <summary>A recording file registered with the archive's index.</summary>
    public class ArchiveFile
    {
        public ArchiveFile(ArchiveItem item)
        {
            Item = item;
        }

        public ArchiveItem Item { get; }
    }
}
