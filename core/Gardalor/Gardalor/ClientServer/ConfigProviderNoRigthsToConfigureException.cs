using System;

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
    }
}
