using System;

namespace Gardalor.PlatformDependent.PlatformInfo
{
    /// <summary>
    /// The features the platform the server runs on leaves out.
    /// </summary>
    [Flags]
    public enum PlatformDisabledFeatures
    {
        None = 0,
    }
}
