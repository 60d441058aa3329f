using System;
using Gardalor.ClientServer.WebSockets;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>Signs a web socket client in.</summary>
    [Serializable, GardalorSerializable]
    public class AuthorizeCommand : BaseClientCommand
    {
        public AuthorizeParameters AuthorizeCommandParameters { get; set; }
    }
}
