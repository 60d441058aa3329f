using System;

namespace Gardalor.ClientServer
{
    /// <summary>The storage refused the credentials.</summary>
    [Serializable]
    public class ConfigProviderAuthException : ConfigProviderException
    {
        public ConfigProviderAuthException(string message)
            : base(message)
        {
        }
    }
}
