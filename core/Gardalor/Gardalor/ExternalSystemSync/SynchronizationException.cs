using System;

namespace Gardalor.ExternalSystemSync
{
    /// <summary>A failure of the face synchronization; its kind says whether the run goes on.</summary>
    public class SynchronizationException : Exception
    {
        public SynchronizationException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
