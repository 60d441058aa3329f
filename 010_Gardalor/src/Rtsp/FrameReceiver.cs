using System;
using System.Collections.Generic;

/// <summary>A client's receiver of a source's frames, as RTP packets; disposing it detaches it from the source.</summary>
internal abstract class FrameReceiver : IDisposable
{
    public event Action<FrameReceiver> Disposed;

    /// <summary>
    /// Up to count packets, waiting at most timeoutMs for the first; none when the time passed. Throws
    /// once the source ended and every packet was read.
    /// </summary>
    public abstract List<ArchiveRecord> Read(int count, int timeoutMs);

    public virtual void Dispose()
    {
        Action<FrameReceiver> disposed = Disposed;
        Disposed = null;
        disposed?.Invoke(this);
    }
}
