using System;
using System.Runtime.Serialization;
using Gardalor.ClientServer;

namespace Gardalor.ConfigProviding
{
    /// <summary>The system to attach holds a server the stored config already has.</summary>
    [Serializable]
    public class ConfigStorageServerAlreadyExistsException : ConfigStorageException
    {
        public ConfigStorageServerAlreadyExistsException(string message)
            : base(message)
        {
        }

        protected ConfigStorageServerAlreadyExistsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
