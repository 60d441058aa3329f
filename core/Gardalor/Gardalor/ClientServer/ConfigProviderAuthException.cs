using System;
using System.Runtime.Serialization;

namespace Gardalor.ClientServer
{
    /// <summary>The storage refused the credentials.</summary>
    [Serializable]
    public class ConfigProviderAuthException : ConfigProviderException
    {
        public ConfigProviderAuthException(string message)
            : base(message)
        {
        }

        /// <summary>Rebuilds the exception the server sent.</summary>
        protected ConfigProviderAuthException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
