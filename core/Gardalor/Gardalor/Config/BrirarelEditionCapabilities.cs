using Gardalor.Server;

namespace Gardalor.Config
{
    /// <summary>
    /// What each server edition can do.
    /// </summary>
    public static class BrirarelEditionCapabilities
    {
        /// <summary>This server is the Lite edition (its installation module fixes the Lite installation type).</summary>
        public static ServerEditions GetCurrentServerEdition()
        {
            return ServerEditions.Lite;
        }

        /// <summary>
        /// Each edition's name as the user reads it. NVRs (Nvr, LinuxNVR) are appliances whose
        /// network, drives, clock and extra settings the server manages; every edition gets updates
        /// and hands out its logs.
        /// </summary>
        public static string GetEditionDescription(BrirarelEditions edition)
        {
            return edition.ToString();
        }

        public static bool IsSupportUpdate(BrirarelEditions edition)
        {
            return true;
        }

        public static bool IsSupportGetLogs(BrirarelEditions edition)
        {
            return true;
        }

        public static bool IsSupportNetworkInterfaces(BrirarelEditions edition)
        {
            return IsNvr(edition);
        }

        public static bool IsSupportDriveHadwareInfo(BrirarelEditions edition)
        {
            return IsNvr(edition);
        }

        public static bool IsSupportAdditionalSettings(BrirarelEditions edition)
        {
            return IsNvr(edition);
        }

        public static bool IsSupportSetTime(BrirarelEditions edition)
        {
            return IsNvr(edition);
        }

        private static bool IsNvr(BrirarelEditions edition)
        {
            return edition == BrirarelEditions.Nvr || edition == BrirarelEditions.LinuxNVR;
        }

        /// <summary>The editions update packages are made for.</summary>
        public static bool IsSupportUpdate(ServerEditions edition)
        {
            return edition == ServerEditions.Lite || edition == ServerEditions.Ultra
                   || edition == ServerEditions.Universal || edition == ServerEditions.Universal_net6;
        }
    }
}
