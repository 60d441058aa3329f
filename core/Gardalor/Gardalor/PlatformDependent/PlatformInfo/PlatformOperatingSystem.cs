namespace Gardalor.PlatformDependent.PlatformInfo
{
    /// <summary>
    /// The operating system a server runs on. The screens name the not-yet-known system and
    /// Windows in several ways; the names of one meaning share a value.
    /// </summary>
    public enum PlatformOperatingSystem
    {
        NoPlatform,
        Unknown = NoPlatform,
        Invalid = NoPlatform,
        Windows,
        Win = Windows,
        Linux
    }
}
