using System;

namespace Gardalor.ServerUpdate
{
    /// <summary>Compares product versions for updating servers.</summary>
    public static class VersionLogicHelper
    {
        /// <summary>Equal when both read as the same version; text that is no version is equal only to the same text.</summary>
        public static bool VersionsAreEqual(string version1, string version2)
        {
            if (Version.TryParse(version1, out Version parsed1) && Version.TryParse(version2, out Version parsed2))
            {
                return parsed1 == parsed2;
            }
            return string.Equals(version1, version2);
        }

        /// <summary>
        /// A server may take a package of its own major version, newer or older; a jump to another
        /// major version needs a new installation.
        /// </summary>
        public static bool CanUpdateToVersion(Version serverVersion, Version packetVersion)
        {
            return serverVersion.Major == packetVersion.Major;
        }

        /// <summary>The same rule for versions given as text; text that is no version can't be updated to or from.</summary>
        public static bool CanUpdateToVersion(string serverVersion, string packetVersion)
        {
            return Version.TryParse(serverVersion, out Version server) && Version.TryParse(packetVersion, out Version packet)
                && CanUpdateToVersion(server, packet);
        }
    }
}
