using System;

namespace Gardalor.Util
{
    /// <summary>An operating system's name as the user reads it.</summary>
    public static class OsNameProvider
    {
        public static string GetNameOfOs(PlatformID platform)
        {
            return platform == PlatformID.Unix || platform == PlatformID.MacOSX ? "Linux" : "Windows";
        }
    }
}
