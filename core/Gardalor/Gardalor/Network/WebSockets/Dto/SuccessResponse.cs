using System;

namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>
    /// The content of a successful message over a web socket: what it carries, as its own type (written
    /// with the type names).
    /// </summary>
    [Serializable, GardalorSerializable]
    public class SuccessResponse
    {
        public object SuccessParams { get; set; }
    }
}
