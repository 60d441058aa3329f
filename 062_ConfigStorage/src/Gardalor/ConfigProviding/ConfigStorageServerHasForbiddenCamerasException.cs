using System;
using System.Runtime.Serialization;
using Gardalor.ClientServer;

namespace Gardalor.ConfigProviding
{
    /// <summary>The server to change has cameras the user may not configure.</summary>
    [Serializable]
    public class ConfigStorageServerHasForbiddenCamerasException : ConfigStorageException
    {
        public ConfigStorageServerHasForbiddenCamerasException(string message)
            : base(message)
        {
        }

        protected ConfigStorageServerHasForbiddenCamerasException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
