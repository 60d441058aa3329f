using System;
using System.Diagnostics;
using System.Threading;

/// <summary>
/// The remote and local connections one replication run shares; it owns both and disposes them.
/// </summary>
internal class DbConnectionScope : IDisposable
{
    // Pause between two connection tries (ms).
    private const int RetryDelayMs = 1000;

    public DbConnectionScope(IQueueConnection remoteConnection, IQueueConnection localConnection)
    {
        RemoteConnection = remoteConnection;
        LocalConnection = localConnection;
    }

    public IQueueConnection RemoteConnection { get; }

    public IQueueConnection LocalConnection { get; }

    public bool IsConnected => RemoteConnection.IsOpen && LocalConnection.IsOpen;

    /// <summary>
    /// Opens whichever connection is closed, retrying until both are open, the timeout passes or the
    /// token is cancelled.
    /// </summary>
    public bool TryConnect(int timeoutMs, CancellationToken token)
    {
        var stopwatch = Stopwatch.StartNew();
        while (!token.IsCancellationRequested)
        {
            try
            {
                if (!RemoteConnection.IsOpen)
                {
                    RemoteConnection.Open();
                }

                if (!LocalConnection.IsOpen)
                {
                    LocalConnection.Open();
                }
            }
            catch (Exception)
            {
            }

            if (IsConnected)
            {
                return true;
            }

            if (stopwatch.ElapsedMilliseconds >= timeoutMs)
            {
                break;
            }

            token.WaitHandle.WaitOne(RetryDelayMs);
        }

        return false;
    }

    public void Dispose()
    {
        RemoteConnection.Dispose();
        LocalConnection.Dispose();
    }
}
