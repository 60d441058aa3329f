using System;
using Gardalor.ExternalSystemSync;

/// <summary>The face module can't be reached: the run stops and is tried again.</summary>
internal class FatalSyncException : SynchronizationException
{
    public FatalSyncException(string message, Exception innerException = null)
        : base(message, innerException)
    {
    }
}
