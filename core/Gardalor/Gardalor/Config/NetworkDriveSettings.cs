using System;

namespace Gardalor.Config
{
    /// <summary>
    /// A network share the server mounts under a drive letter.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class NetworkDriveSettings
    {
        public string DriveLetter { get; set; }
    }
}
