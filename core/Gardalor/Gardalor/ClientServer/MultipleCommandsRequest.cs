using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Several event-generation commands for a server in one request.</summary>
    [Serializable, GardalorSerializable]
    public class MultipleCommandsRequest : Request
    {
        public MultipleCommandsRequest(ServerUrls serverUrls, GenerateEventCommand[] multipleCommands, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
            MultipleCommands = multipleCommands;
        }

        public GenerateEventCommand[] MultipleCommands { get; set; }
    }
}
