using System;

namespace Gardalor.Network.WebSockets.Dto
{
    [Serializable, GardalorSerializable]
    public class TryAddClientConnectionResponse
    {
        /// <summary>The connection was added: the user's limit of client connections allows it.</summary>
        public bool IsAddedClientConnection { get; set; }
    }
}
