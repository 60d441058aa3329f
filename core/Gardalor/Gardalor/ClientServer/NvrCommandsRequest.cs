using System;

namespace Gardalor.ClientServer
{
    /// <summary>Tells an NVR to restart its server program or the whole computer.</summary>
    [Serializable, GardalorSerializable]
    public class NvrCommandsRequest : CommandRequest
    {
        public NvrCommandsRequest(ServerUrls serverUrls, AuthInfo authInfo, CommandType command)
            : base(serverUrls, authInfo)
        {
            Command = command;
        }

        /// <summary>A command that carries data (the licence keys' data for SetLicenseKeysData).</summary>
        public NvrCommandsRequest(ServerUrls serverUrls, AuthInfo authInfo, CommandType command, byte[] data)
            : this(serverUrls, authInfo, command)
        {
            Data = data;
        }

        public enum CommandType
        {
            ServerRestart,
            ComputerRestart,
            SetLicenseKeysData
        }

        public CommandType Command { get; set; }

        public byte[] Data { get; set; }
    }
}
