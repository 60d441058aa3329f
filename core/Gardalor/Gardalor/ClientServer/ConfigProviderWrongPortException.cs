using System;

namespace Gardalor.ClientServer
{
    /// <summary>A port is out of range.</summary>
    [Serializable]
    public class ConfigProviderWrongPortException : ConfigProviderException
    {
        public ConfigProviderWrongPortException(string message)
            : base(message)
        {
        }
    }
}
