using System;

namespace Gardalor.ClientServer
{
    /// <summary>The SMART state of one hard drive of a server and where its partitions are mounted.</summary>
    [Serializable, GardalorSerializable]
    public class DriveHardwareSmartInfo
    {
        /// <summary>True when the drive passed its SMART check; null when it could not be read.</summary>
        public bool? IsDriveCorrect { get; set; }

        public string RelatedHardDiskPartitionsMounPoint { get; set; }
    }
}
