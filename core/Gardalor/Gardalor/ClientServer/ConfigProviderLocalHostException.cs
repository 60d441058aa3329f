using System;

namespace Gardalor.ClientServer
{
    /// <summary>A loopback address was given where other servers must reach the server.</summary>
    [Serializable]
    public class ConfigProviderLocalHostException : ConfigProviderException
    {
        public ConfigProviderLocalHostException(string message)
            : base(message)
        {
        }
    }
}
