using System;
using System.Runtime.Serialization;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// A request the server refuses: its data are wrong or cannot be applied.
    /// </summary>
    [Serializable]
    public class ServerRequestErrorException : ServerRequestException
    {
        public ServerRequestErrorException(string message)
            : base(message)
        {
        }

        /// <summary>Rebuilds the exception the server sent.</summary>
        protected ServerRequestErrorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
