using System;

namespace ExternalSystemDataSync.Settings
{
    /// <summary>Persons and their faces taken from a folder (the manually mirrored outside system).</summary>
    public class FileSystemFaceSyncSettings : ExternalSystemSettings
    {
        /// <summary>The id of the folder system among the outside systems.</summary>
        public static readonly Guid SystemId = new Guid("0F3C7B6E-5D2A-4B8E-9C1F-6A2E4D8B7C10");

        public FileSystemFaceSyncSettings()
            : this(string.Empty)
        {
        }

        public FileSystemFaceSyncSettings(string path)
        {
            Path = path;
        }

        public static FileSystemFaceSyncSettings DefaultSettings => new FileSystemFaceSyncSettings();

        public string Path { get; set; }
    }
}
