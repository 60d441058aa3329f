using System;
using Gardalor.Config;
using Gardalor.PlatformDependent;

/// <summary>The platform the server runs on, as it reports it to the config storage.</summary>
internal class PlatformInfoProvider
{
    public PlatformInformation PlatformInformation
    {
        get
        {
            return new PlatformInformation
            {
                OperatingSystem = Environment.OSVersion.Platform == PlatformID.Win32NT
                    ? PlatformInfo.PlatformOperatingSystem.Windows
                    : PlatformInfo.PlatformOperatingSystem.Linux,
                PlatformDisabledFeatures = PlatformInfo.PlatformDisabledFeatures.None
            };
        }
    }
}
