using System;
using System.Runtime.Serialization;

namespace Gardalor.ClientServer
{
    /// <summary>The user may not configure the system.</summary>
    [Serializable]
    public class ConfigProviderNoRigthsToConfigureException : ConfigProviderException
    {
        public ConfigProviderNoRigthsToConfigureException(string message)
            : base(message)
        {
        }

        /// <summary>Rebuilds the exception the server sent.</summary>
        protected ConfigProviderNoRigthsToConfigureException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
