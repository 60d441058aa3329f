namespace Tracking.Common
{
    /// <summary>
    /// Kind of a <see cref="Command"/> for the tracker; carried as its number.
    /// </summary>
    public enum CommandType
    {
    }
}
