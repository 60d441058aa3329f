using System;

namespace Gardalor.ClientServer
{
    /// <summary>A drive of a server that can hold the archive, as the server reports it.</summary>
    [Serializable, GardalorSerializable]
    public class ArchiveDriveInfo
    {
        public string Name { get; set; }

        public System.IO.DriveType DriveType { get; set; }

        /// <summary>The drive's size in megabytes.</summary>
        public int TotalSize { get; set; }

        /// <summary>The drive's free space in megabytes.</summary>
        public int FreeSpace { get; set; }
    }
}
