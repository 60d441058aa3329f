using System;
using System.Runtime.Serialization;
using Gardalor.ClientServer;

namespace Gardalor.ConfigProviding
{
    /// <summary>The config storage's files can't be read: the storage is damaged.</summary>
    [Serializable]
    public class ConfigStorageCorruptedException : ConfigStorageException
    {
        public ConfigStorageCorruptedException(string message)
            : base(message)
        {
        }

        protected ConfigStorageCorruptedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
