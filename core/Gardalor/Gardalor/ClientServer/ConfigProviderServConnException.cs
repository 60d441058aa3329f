using System;

namespace Gardalor.ClientServer
{
    /// <summary>The config storage can't be reached.</summary>
    [Serializable]
    public class ConfigProviderServConnException : ConfigProviderException
    {
        public ConfigProviderServConnException(string message)
            : base(message)
        {
        }
    }
}
