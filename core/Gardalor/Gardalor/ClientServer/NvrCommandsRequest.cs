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

        public enum CommandType
        {
            ServerRestart,
            ComputerRestart
        }

        public CommandType Command { get; set; }
    }
}
