using System;

namespace Gardalor.PlatformDependent.Network.Exceptions
{
    /// <summary>The network adapter's parameters could not be set.</summary>
    public class SetNetworkAdapterParametersException : Exception
    {
        public SetNetworkAdapterParametersException()
        {
        }

        public SetNetworkAdapterParametersException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
