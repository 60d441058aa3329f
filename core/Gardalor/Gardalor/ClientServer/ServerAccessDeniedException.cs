using System;
using System.Runtime.Serialization;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// A request the user may not make.
    /// </summary>
    [Serializable]
    public class ServerAccessDeniedException : ServerRequestException
    {
        public ServerAccessDeniedException(string message)
            : base(message)
        {
        }

        /// <summary>Rebuilds the exception the server sent.</summary>
        protected ServerAccessDeniedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
