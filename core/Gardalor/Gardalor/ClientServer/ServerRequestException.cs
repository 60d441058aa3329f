using System;
using System.Runtime.Serialization;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// An error while the server processed a request; the client gets its message.
    /// </summary>
    [Serializable]
    public class ServerRequestException : GardalorException
    {
        public ServerRequestException(string message)
            : base(message)
        {
        }

        /// <summary>Rebuilds the exception the server sent.</summary>
        protected ServerRequestException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
