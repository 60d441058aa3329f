namespace Gardalor.GUI
{
    /// <summary>Which of a channel's streams a viewer prefers.</summary>
    public enum PreferableStreamTypes
    {
        Main,
        Sec,
        SecondaryLowResolution,
        Analytics,
        RequiredType
    }
}
