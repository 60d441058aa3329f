using System;

namespace Gardalor.ClientServer
{
    /// <summary>The main server (the one holding the storage) can't be detached.</summary>
    [Serializable]
    public class ConfigProviderRemovingMainServerException : ConfigProviderException
    {
        public ConfigProviderRemovingMainServerException(string message)
            : base(message)
        {
        }
    }
}
