namespace Gardalor.Archiving
{
    /// <summary>Which way from the asked time the archive looks for a frame.</summary>
    public enum ArchiveFrameSearchDirection
    {
        Forward,
        Backward
    }
}
