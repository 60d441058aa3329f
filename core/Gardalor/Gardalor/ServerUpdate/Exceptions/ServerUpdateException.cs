using System;

namespace Gardalor.ServerUpdate.Exceptions
{
    /// <summary>A step of updating servers failed.</summary>
    [Serializable]
    public class ServerUpdateException : Exception
    {
        public ServerUpdateException(string message) : base(message)
        {
        }

        public ServerUpdateException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
