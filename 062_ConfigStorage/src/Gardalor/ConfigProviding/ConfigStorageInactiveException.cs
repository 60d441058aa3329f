using System;
using System.Runtime.Serialization;
using Gardalor.ClientServer;

namespace Gardalor.ConfigProviding
{
    /// <summary>The config storage on this server is not active.</summary>
    [Serializable]
    public class ConfigStorageInactiveException : ConfigStorageException
    {
        public ConfigStorageInactiveException(string message)
            : base(message)
        {
        }

        protected ConfigStorageInactiveException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
