using System;
using System.Runtime.Serialization;
using Gardalor.ClientServer;

namespace Gardalor.ConfigProviding
{
    /// <summary>The config to save is not based on the stored revision: someone else changed it meanwhile.</summary>
    [Serializable]
    public class ConfigStorageConfigurationSaveException : ConfigStorageException
    {
        public ConfigStorageConfigurationSaveException(string message)
            : base(message)
        {
        }

        protected ConfigStorageConfigurationSaveException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
