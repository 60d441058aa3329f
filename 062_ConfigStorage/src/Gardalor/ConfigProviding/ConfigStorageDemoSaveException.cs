using System;
using System.Runtime.Serialization;
using Gardalor.ClientServer;

namespace Gardalor.ConfigProviding
{
    /// <summary>Under a demo licence the users and groups of the stored config may not change.</summary>
    [Serializable]
    public class ConfigStorageDemoSaveException : ConfigStorageException
    {
        public ConfigStorageDemoSaveException(string message)
            : base(message)
        {
        }

        protected ConfigStorageDemoSaveException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
