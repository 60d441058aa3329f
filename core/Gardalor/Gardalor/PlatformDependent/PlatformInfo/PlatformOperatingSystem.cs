namespace Gardalor.PlatformDependent
{
    /// <summary>What is known of the platforms servers run on (the enums are read as PlatformInfo.X).</summary>
    public static partial class PlatformInfo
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
}
