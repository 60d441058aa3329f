using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// A server's answer to ServerLicensingDisabledFeaturesRequest.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ServerLicensingDisabledFeatures
    {
        public ServerLicensingDisabledFeatures(ServerPlatformDisabledModules serverPlatformDisabledModules)
        {
            ServerPlatformDisabledModules = serverPlatformDisabledModules;
        }

        public ServerPlatformDisabledModules ServerPlatformDisabledModules { get; }
    }
}
