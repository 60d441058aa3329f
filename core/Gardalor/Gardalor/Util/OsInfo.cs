using System;

namespace Gardalor.Util
{
    /// <summary>The operating system the program runs on.</summary>
    public static class OsInfo
    {
        public static PlatformID GetOsType()
        {
            return Environment.OSVersion.Platform;
        }
    }
}
