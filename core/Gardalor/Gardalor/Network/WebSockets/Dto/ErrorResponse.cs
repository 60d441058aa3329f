using System;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>
    /// The content of an error message over a web socket.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ErrorResponse
    {
        public ErrorParams ErrorParams { get; set; }
    }
}
