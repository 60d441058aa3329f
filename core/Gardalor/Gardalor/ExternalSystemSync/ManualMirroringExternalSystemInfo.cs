using ExternalSystemDataSync.Settings;

namespace Gardalor.ExternalSystemSync
{
    /// <summary>The product's own outside system: persons kept by hand in a folder (FileSystemFaceSyncSettings).</summary>
    public class ManualMirroringExternalSystemInfo : ExternalSystemInfo
    {
        public const string KindName = "ManualMirroring";

        public ManualMirroringExternalSystemInfo()
            : base(FileSystemFaceSyncSettings.SystemId, "File system")
        {
        }
    }
}
