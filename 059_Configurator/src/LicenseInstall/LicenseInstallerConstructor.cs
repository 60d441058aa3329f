using Gardalor;
using Gardalor.ClientServer;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// Starts the licence install wizard for a server. The wizard's steps (online and offline key
    /// activation) come with the licence-install issue; until then no key is installed and the
    /// server keeps the licence it has.
    /// </summary>
    internal static class LicenseInstallerConstructor
    {
        public static LicenseInstallResults CreateAndStart(ServerUrls serverUrls, AuthInfo authInfo, NetworkProtocol networkProtocol)
        {
            return LicenseInstallResults.Canceled;
        }
    }
}
