using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Settings that remove a network drive the archive still uses.
    /// </summary>
    [Serializable]
    public class ServerRequestNetworkDiskUsedException : ServerRequestException
    {
        public ServerRequestNetworkDiskUsedException(string message)
            : base(message)
        {
        }
    }
}
