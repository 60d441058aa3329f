namespace Gardalor.Archiving
{
    /// <summary>How the archive finds the first frame to send relative to the requested time.</summary>
    public enum SearchTypes
    {
        Nearest,
        GeForward,
        LeBackward,
        RequestIntervalLeft,
        RequestIntervalRight
    }
}
