using System;

namespace Gardalor.ClientServer
{
    /// <summary>The configuration could not be saved.</summary>
    [Serializable]
    public class ConfigProviderSaveConfigurationException : ConfigProviderException
    {
        public ConfigProviderSaveConfigurationException(string message)
            : base(message)
        {
        }
    }
}
