using System;

namespace Gardalor.ClientServer
{
    /// <summary>A value the operation needs is missing.</summary>
    [Serializable]
    public class ConfigProviderNullableException : ConfigProviderException
    {
        public ConfigProviderNullableException(string message)
            : base(message)
        {
        }
    }
}
