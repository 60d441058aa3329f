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

        /// <summary>The share (\\host\folder) and the account it is mounted with.</summary>
        public string SharedPath { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }
    }
}
