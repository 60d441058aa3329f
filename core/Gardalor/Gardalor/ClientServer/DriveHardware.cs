using System;

namespace Gardalor.ClientServer
{
    /// <summary>A physical drive of a video recorder (NVR) server, with its partitions.</summary>
    [Serializable, GardalorSerializable]
    public class DriveHardware
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public System.Collections.Generic.List<DrivePartition> Partitions { get; set; } = new System.Collections.Generic.List<DrivePartition>();
    }
}
