using System;

namespace Gardalor.Network.WebSockets
{
    /// <summary>
    /// A command was to be sent over a web socket that is not connected.
    /// </summary>
    [Serializable]
    public class WebSocketClosedException : GardalorException
    {
        public WebSocketClosedException()
            : base("The web socket is not connected.")
        {
        }
    }
}
