using System;

namespace Gardalor.Network.WebSockets.Dto
{
    [Serializable, GardalorSerializable]
    public class ErrorParams
    {
        public string Message { get; set; }
    }
}
