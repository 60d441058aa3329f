using System;
using System.Runtime.Serialization;

namespace Gardalor.ClientServer
{
    /// <summary>An operation on the config storage failed; the message is shown to the user.</summary>
    [Serializable]
    public class ConfigProviderException : GardalorException
    {
        public ConfigProviderException(string message)
            : base(message)
        {
        }

        public ConfigProviderException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Rebuilds the exception the server sent.</summary>
        protected ConfigProviderException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
