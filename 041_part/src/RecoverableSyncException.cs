using System;
using Gardalor.ExternalSystemSync;

/// <summary>The face module refused one person or group: that one is skipped and the run goes on.</summary>
internal class RecoverableSyncException : SynchronizationException
{
    public RecoverableSyncException(string message, Exception innerException = null)
        : base(message, innerException)
    {
    }
}
