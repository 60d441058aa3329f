namespace Gardalor.NewArchive
{
    /// <summary>The space of a drive that other data than the archive takes (bytes), which the archive leaves free.</summary>
    public class ExternalArchiveOccupiedSpace
    {
        public long OccupiedBytes { get; set; }
    }
}
