using System;
using static Gardalor.PlatformDependent.PlatformInfo;

namespace Gardalor.Config
{
    /// <summary>
    /// What the server knows of the platform it runs on.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class PlatformInformation
    {
        public PlatformDisabledFeatures PlatformDisabledFeatures { get; set; }

        /// <summary>The operating system the server runs on.</summary>
        public PlatformOperatingSystem OperatingSystem { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as PlatformInformation;
            return other != null && PlatformDisabledFeatures == other.PlatformDisabledFeatures && OperatingSystem == other.OperatingSystem;
        }

        public override int GetHashCode()
        {
            return PlatformDisabledFeatures.GetHashCode() ^ OperatingSystem.GetHashCode();
        }
    }
}
