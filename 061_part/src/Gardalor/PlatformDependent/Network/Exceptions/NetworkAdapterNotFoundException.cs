using System;

namespace Gardalor.PlatformDependent.Network.Exceptions
{
    /// <summary>No network adapter has the address given.</summary>
    public class NetworkAdapterNotFoundException : Exception
    {
        public NetworkAdapterNotFoundException()
        {
        }

        public NetworkAdapterNotFoundException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
