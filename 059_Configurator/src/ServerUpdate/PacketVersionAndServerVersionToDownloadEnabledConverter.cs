/*
 * Enables download only when the packet version differs from the server version and the server
 * version may be updated to the packet version; it binds to two string values.
 */
using Gardalor.ServerUpdate;
using GUISDK;

namespace Configurator.ServerUpdate
{
    internal class PacketVersionAndServerVersionToDownloadEnabledConverter :
        MultiValueConverter<string, string, bool>
    {
        protected override bool Convert(string packetVersion, string serverVersion)
        {
            if (VersionLogicHelper.VersionsAreEqual(packetVersion, serverVersion))
            {
                return false;
            }

            return VersionLogicHelper.CanUpdateToVersion(serverVersion, packetVersion);
        }
    }
}
