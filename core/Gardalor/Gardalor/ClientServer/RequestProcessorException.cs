using System;
using System.Runtime.Serialization;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// A request processor could not do its work.
    /// </summary>
    [Serializable]
    public class RequestProcessorException : ServerRequestException
    {
        public RequestProcessorException(string message)
            : base(message)
        {
        }

        /// <summary>Rebuilds the exception the server sent.</summary>
        protected RequestProcessorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
