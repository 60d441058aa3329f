using System;
using System.Runtime.Serialization;

namespace Gardalor.ClientServer
{
    /// <summary>The server refused the request's credentials.</summary>
    [Serializable]
    public class ServerNotAuthentificatedException : Exception
    {
        public ServerNotAuthentificatedException(string message)
            : base(message)
        {
        }

        /// <summary>Rebuilds the exception the server sent.</summary>
        protected ServerNotAuthentificatedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
