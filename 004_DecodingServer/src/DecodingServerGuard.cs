/*
 * Keeps a background task trying every five seconds to open a global named mutex for the embedded
 * decoding server, until it succeeds or the guard is disposed. Dispose cancels that loop and
 * releases any mutex obtained, logging errors instead of throwing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

internal class DecodingServerGuard : IDisposable
{
    private const int CheckingIntervalMilliseconds = 5000;

    /// <summary>
    /// Null until the background loop opens it, so Dispose may have nothing to release.
    /// </summary>
    private Mutex _mutex;
    private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

    public DecodingServerGuard()
    {
        if (!ServerInstanceCheck.IsDesigner())
        {
            Task.Run(Work);
        }
    }

    public void Dispose()
    {
        // Cancelling first also interrupts a pending delay in the retry loop.
        _cancellationTokenSource.Cancel();

        try
        {
            _mutex?.Dispose();
        }
        catch (Exception e)
        {
            DecoderLogs.Exception(e, "Error when closing Mutex, which is responsible for the built-in decoding server");
        }
    }

    private async Task Work()
    {
        try
        {
            while (!_cancellationTokenSource.Token.IsCancellationRequested)
            {
                if (TryOpenMutex(out var mutex))
                {
                    _mutex = mutex;
                    break;
                }

                // Cancellation ends this wait early via OperationCanceledException, which the loop
                // treats as a normal exit.
                await Task.Delay(CheckingIntervalMilliseconds, _cancellationTokenSource.Token).ConfigureAwait(false);
            }
        }
        catch (OperationCanceledException)
        {
        }
        catch (Exception e)
        {
            DecoderLogs.Exception(e, "Unforeseen error in the opening function of the opening of the embedded decoding server.");
        }
    }

    private static bool TryOpenMutex(out Mutex mutex)
    {
        mutex = null;
            
        try
        {
            mutex = MutexFactory
                .GetKernel()
                .GetDecodingServerConnector()
                .OpenMutex("Global\\DecodingServerEmbeddedMutex");
            return true;
        }
        catch (Exception e)
        {
            DecoderLogs.Exception(e, "Error when opening Mutex, which is responsible for the built-in decoding server.");
            // Each failure is logged here and retried by the loop after the next delay.
            return false;
        }
    }
}
