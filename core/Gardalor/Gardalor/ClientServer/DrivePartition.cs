using System;

namespace Gardalor.ClientServer
{
    /// <summary>A partition of a server's physical drive.</summary>
    [Serializable, GardalorSerializable]
    public class DrivePartition
    {
        /// <summary>Where the partition is mounted (a drive letter or a folder).</summary>
        public string Mountpoint { get; set; }

        /// <summary>The server's system starts from this partition.</summary>
        public bool IsBoot { get; set; }
    }
}
