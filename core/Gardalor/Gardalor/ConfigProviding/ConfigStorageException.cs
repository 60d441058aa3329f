using System;
using System.Runtime.Serialization;
using Gardalor.ClientServer;

namespace Gardalor.ConfigProviding
{
    /// <summary>The config storage failed a request.</summary>
    [Serializable]
    public class ConfigStorageException : ConfigProviderException
    {
        public ConfigStorageException(string message)
            : base(message)
        {
        }

        public ConfigStorageException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Rebuilds the exception the server sent.</summary>
        protected ConfigStorageException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
