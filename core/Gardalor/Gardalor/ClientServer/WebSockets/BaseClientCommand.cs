using System;

namespace Gardalor.ClientServer.WebSockets
{
    /// <summary>
    /// A command sent over a web socket (as JSON text); the response carries the same RequestId.
    /// </summary>
    [Serializable, GardalorSerializable]
    public abstract class BaseClientCommand
    {
        public Guid RequestId { get; set; }

        public CommandType CommandType { get; set; }
    }
}
