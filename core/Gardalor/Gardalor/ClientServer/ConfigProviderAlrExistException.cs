using System;

namespace Gardalor.ClientServer
{
    /// <summary>The server is already part of the system.</summary>
    [Serializable]
    public class ConfigProviderAlrExistException : ConfigProviderException
    {
        public ConfigProviderAlrExistException(string message)
            : base(message)
        {
        }
    }
}
