using System;
using Gardalor.ClientServer.WebSockets;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>Signs a web socket connection in with a user's credentials.</summary>
    [Serializable, GardalorSerializable]
    public class AuthorizeCommand : BaseClientCommand
    {
        public AuthorizeParameters AuthorizeCommandParameters { get; set; }
    }
}
