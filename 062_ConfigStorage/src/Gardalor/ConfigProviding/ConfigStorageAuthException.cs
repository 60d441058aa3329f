using System;
using System.Runtime.Serialization;
using Gardalor.ClientServer;

namespace Gardalor.ConfigProviding
{
    /// <summary>The config storage refused the request's credentials.</summary>
    [Serializable]
    public class ConfigStorageAuthException : ConfigProviderAuthException
    {
        public ConfigStorageAuthException(string message)
            : base(message)
        {
        }

        protected ConfigStorageAuthException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
