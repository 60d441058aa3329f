using System;
using System.Runtime.Serialization;
using Gardalor.ClientServer;

namespace Gardalor.ConfigProviding
{
    /// <summary>The config storage could not be created on this server.</summary>
    [Serializable]
    public class ConfigStorageCreationException : ConfigStorageException
    {
        public ConfigStorageCreationException(string message)
            : base(message)
        {
        }

        public ConfigStorageCreationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected ConfigStorageCreationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
