namespace Gardalor.NewArchive
{
    /// <summary>The header of a recording file.</summary>
    public class FileHeader
    {
        public FileStructInfo Info { get; set; }
    }
}
