using System;
using System.Runtime.Serialization;
using Gardalor.ClientServer;

namespace Gardalor.ConfigProviding
{
    /// <summary>The user may not configure the system the config storage holds.</summary>
    [Serializable]
    public class ConfigStorageNoRigthsToConfigureException : ConfigProviderNoRigthsToConfigureException
    {
        public ConfigStorageNoRigthsToConfigureException(string message)
            : base(message)
        {
        }

        protected ConfigStorageNoRigthsToConfigureException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
