using System;
using Gardalor;

/// <summary>
/// Bytes of a shared memory, entered: the lease holds the memory's gate, each stream one reference on it,
/// until the stream is disposed.
/// </summary>
internal class SharedMemoryStream : IUnsafeBytes
{
    private readonly SharedMemoryLease _lease;
    private bool _disposed;

    public SharedMemoryStream(IntPtr address, int size, SharedMemoryLease lease)
    {
        Address = address;
        Size = size;
        _lease = lease;
        _lease.AddReference();
    }

    public IntPtr Address { get; }

    public int Size { get; }

    public IntPtr Pointer => Address;

    public IntPtr Ptr => Address;

    public int Length => Size;

    internal SharedMemoryLease Lease => _lease;

    /// <summary>Told when the stream is disposed.</summary>
    internal Action Closed;

    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }
        _disposed = true;
        Closed?.Invoke();
        _lease.ReleaseReference();
    }
}
