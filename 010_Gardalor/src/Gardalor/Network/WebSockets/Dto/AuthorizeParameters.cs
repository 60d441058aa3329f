using System;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>Who signs in, and the client they sign in from.</summary>
    [Serializable, GardalorSerializable]
    public class AuthorizeParameters
    {
        public AuthInfo AuthInfo { get; set; }

        public Guid ClientId { get; set; }
    }
}
