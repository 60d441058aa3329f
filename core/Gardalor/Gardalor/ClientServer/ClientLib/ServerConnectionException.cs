using System;

namespace Gardalor.ClientServer.ClientLib
{
    /// <summary>A server could not be reached or broke the connection.</summary>
    [Serializable]
    public class ServerConnectionException : Exception
    {
        public ServerConnectionException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
