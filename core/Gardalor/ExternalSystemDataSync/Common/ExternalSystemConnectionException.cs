using System;
using Gardalor.ExternalSystemSync;

namespace ExternalSystemDataSync.Common
{
    /// <summary>The outside system can't be reached: the synchronization run stops and is tried again.</summary>
    public class ExternalSystemConnectionException : SynchronizationException
    {
        public ExternalSystemConnectionException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
