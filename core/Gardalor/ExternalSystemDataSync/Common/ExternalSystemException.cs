using System;
using Gardalor.ExternalSystemSync;

namespace ExternalSystemDataSync.Common
{
    /// <summary>The outside system answered with an error: the person or group at hand is skipped.</summary>
    public class ExternalSystemException : SynchronizationException
    {
        public ExternalSystemException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
