using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Asks a server to execute a command on its channels.</summary>
    [Serializable, GardalorSerializable]
    public class ChannelCommandRequest : Request
    {
        public ChannelCommandRequest(ServerUrls serverUrls, ChannelCommand command, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
            Command = command;
        }

        public ChannelCommand Command { get; set; }
    }
}
