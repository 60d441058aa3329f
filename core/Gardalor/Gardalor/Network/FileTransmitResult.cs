using System;

namespace Gardalor.Network
{
    /// <summary>What a server tells after it took an update file: its version before and after the update; empty when it tells nothing.</summary>
    [Serializable, GardalorSerializable]
    public class FileTransmitResult
    {
        public string OldServerVersion { get; set; }

        public string NewServerVersion { get; set; }
    }
}
