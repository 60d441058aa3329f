using System;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>The credentials and the client program's id of an authorize command.</summary>
    [Serializable, GardalorSerializable]
    public class AuthorizeParameters
    {
        public AuthInfo AuthInfo { get; set; }

        public Guid ClientId { get; set; }
    }
}
