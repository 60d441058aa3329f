namespace Gardalor.Archiving
{
    /// <summary>Which archive of a server.</summary>
    public enum ArchiveTypes
    {
        Main,
        Reserve,
        Motion,
        HLS,
    }
}
