using System;
using static Gardalor.PlatformDependent.PlatformInfo;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// The modules a server's platform leaves out, as a licence request carries them (XML).
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ServerPlatformDisabledModules
    {
        public ServerPlatformDisabledModules()
        {
        }

        public ServerPlatformDisabledModules(PlatformDisabledFeatures disabledFeatures)
        {
            DisabledFeatures = disabledFeatures;
        }

        public PlatformDisabledFeatures DisabledFeatures { get; set; }
    }
}
