namespace Gardalor.ClientServer
{
    /// <summary>Whether a client must take an update or may.</summary>
    public enum AutoUpdateLevels
    {
        Recommended,
        Required,
    }
}
