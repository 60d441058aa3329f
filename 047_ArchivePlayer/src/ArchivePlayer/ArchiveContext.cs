using System.IO;
using Gardalor.Archiving;

namespace ArchivePlayer
{
    /// <summary>The archive settings of this computer: the archive configuration in the program's data folder, if any.</summary>
    public class ArchiveContext
    {
        private static readonly ArchiveContext Instance = new ArchiveContext();

        public static ArchiveContext GetInstance()
        {
            return Instance;
        }

        /// <summary>The archive configuration (ArchiveConfig.xml of the data folder); the defaults when there is none.</summary>
        public ArchiveConfig GetSettings()
        {
            return File.Exists(ServerArchive.ArchiveConfigPath) ? ArchiveConfig.Deserialize(ServerArchive.ArchiveConfigPath, ServerArchive.ArchiveConfigPath) ?? new ArchiveConfig() : new ArchiveConfig();
        }
    }
}
