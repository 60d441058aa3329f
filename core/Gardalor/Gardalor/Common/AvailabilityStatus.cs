namespace Gardalor.Common
{
    /// <summary>Whether the config storage a server works with can be reached and read.</summary>
    public enum AvailabilityStatus
    {
        Available,
        Error,
        Fatal
    }
}
