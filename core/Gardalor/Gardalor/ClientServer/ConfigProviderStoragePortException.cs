using System;

namespace Gardalor.ClientServer
{
    /// <summary>The storage server's ports can't change while other servers use them.</summary>
    [Serializable]
    public class ConfigProviderStoragePortException : ConfigProviderException
    {
        public ConfigProviderStoragePortException(string message)
            : base(message)
        {
        }
    }
}
