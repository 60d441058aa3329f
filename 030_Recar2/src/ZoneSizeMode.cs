namespace Recar2
{
    /// <summary>How the plate sizes of a channel are given: as shares of the frame, or in pixels.</summary>
    public enum ZoneSizeMode
    {
        Relative,
        Absolute
    }
}
