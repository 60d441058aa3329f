using System;
using System.Net.Http;
using System.Threading.Tasks;
using Gardalor.ExternalSystemSync;

/// <summary>
/// Sorts what a call to the face module threw: synchronization errors and cancellation pass as they
/// are; a failed connection (or a timeout) stops the run; anything else skips the item at hand.
/// </summary>
internal static class ExceptionWrapper
{
    public static bool ShouldRethrow(Exception exception)
    {
        return exception is SynchronizationException || (exception is OperationCanceledException && !(exception is TaskCanceledException));
    }

    public static SynchronizationException Wrap(Exception exception, string message)
    {
        if (exception is HttpRequestException || exception is TaskCanceledException)
        {
            return new FatalSyncException(message + " " + exception.Message, exception);
        }
        return new RecoverableSyncException(message + " " + exception.Message, exception);
    }
}
