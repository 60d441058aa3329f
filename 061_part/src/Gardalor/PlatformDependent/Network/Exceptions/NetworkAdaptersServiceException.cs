using System;

namespace Gardalor.PlatformDependent.Network.Exceptions
{
    /// <summary>The network adapters' service failed.</summary>
    public class NetworkAdaptersServiceException : Exception
    {
        public NetworkAdaptersServiceException()
        {
        }

        public NetworkAdaptersServiceException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
