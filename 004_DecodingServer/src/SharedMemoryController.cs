/*
 * Guards a shared memory region with a named event used as a lock. The gate waits for the event,
 * resets it, and hands out a lease whose Dispose sets the event again, letting the next waiter in.
 * A view acquires a lease before opening a stream. It refuses access when an optional status byte
 * is nonzero, and slices share the same gate and status byte.
 */
using Gardalor.DecodingProviding;
using System;
using Gardalor.Util;
using System.Threading;

internal class SharedMemoryView
{
    public SharedMemoryView(ISharedMemoryGate gate, IntPtr address, int size, IntPtr statusAddress)
    {
        this._gate = gate;
        this._address = address;
        this._size = size;
        this._statusAddress = statusAddress;
    }

    public SharedMemoryStream Open()
    {
        SharedMemoryLease lease;
        try
        {
            // Waits up to 30 seconds; a timeout is reported as a SharedMemoryAccessException.
            lease = this._gate.Acquire(this._acquireTimeout);
        }
        catch (TimeoutException)
        {
            throw new SharedMemoryAccessException("Failed to get a token to access Shared Memorie.");
        }
        byte status = 0;
        // A zero status address means there is no status byte, so the check always passes.
        if (this._statusAddress != IntPtr.Zero)
        {
            status = MarshalUtil.ReadByte(this._statusAddress);
        }
        if (status != 0)
        {
            // The lease is released before throwing; otherwise the event would stay reset and
            // every later Acquire would time out.
            lease.Dispose();
            throw new SharedMemoryAccessException("Shared Memori status is not equal to zero.Most likely the memory is closed.");
        }
        return new SharedMemoryStream(this._address, this._size, lease);
    }

    public SharedMemoryView Slice(int offset)
    {
        // The slice starts offset bytes further in and is that much shorter, for example size 1000
        // with offset 64 gives 936.
        return new SharedMemoryView(this._gate, this._address + offset, this._size - offset, this._statusAddress);
    }

    private readonly ISharedMemoryGate _gate;
    private readonly IntPtr _address;
    private readonly int _size;
    private readonly IntPtr _statusAddress;
    private readonly int _acquireTimeout = (int)TimeSpan.FromSeconds(30.0).TotalMilliseconds;
}

internal class SharedMemoryLease : IDisposable
{
    /// <summary>
    /// With no wait handle, Dispose only marks the lease disposed.
    /// </summary>
    public static SharedMemoryLease CreateEmpty()
    {
        return new SharedMemoryLease(null);
    }

    public void AddReference()
    {
        Interlocked.Increment(ref this._referenceCount);
    }

    /// <summary>
    /// The count starts at zero, so each AddReference needs a matching ReleaseReference. When the
    /// count returns to zero the lease disposes itself, and a second Dispose call throws.
    /// </summary>
    public void ReleaseReference()
    {
        if (Interlocked.Decrement(ref this._referenceCount) == 0)
        {
            this.Dispose();
        }
    }

    public SharedMemoryLease(EventWaitHandle waitHandle)
    {
        this._waitHandle = waitHandle;
    }

    public void Dispose()
    {
        lock (this._syncRoot)
        {
            if (this._disposed)
            {
                throw new ObjectDisposedException("The destruction of the already destroyed object.");
            }
            this._disposed = true;
            EventWaitHandle waitHandle = this._waitHandle;
            if (waitHandle == null)
            {
                return;
            }
            waitHandle.Set();
        }
    }

    private readonly EventWaitHandle _waitHandle;

    private bool _disposed;

    private int _referenceCount;

    private readonly object _syncRoot = new object();
}

internal class SharedMemoryGate : IDisposable, ISharedMemoryGate
{
    public SharedMemoryGate(string name, Gardalor.Decoders.DecodingServer.Common.SharedMemory.SharedMemoryFileMode mode)
    {
        // Create mode creates the named event; any other mode opens one that already exists.
        this._waitHandle = (mode != Gardalor.Decoders.DecodingServer.Common.SharedMemory.SharedMemoryFileMode.Create) ? NamedEventFactory.Open(name) : NamedEventFactory.Create(name, true);
    }

    public SharedMemoryLease Acquire(int timeout)
    {
        bool signaled;
        try
        {
            // A handle disposed during the wait is treated like a timeout.
            signaled = this._waitHandle.WaitOne(timeout);
        }
        catch (ObjectDisposedException)
        {
            signaled = false;
        }
        if (!signaled)
        {
            throw new TimeoutException("Opening the synchronization object.");
        }
        // Resetting keeps other waiters blocked until the returned lease is disposed.
        this._waitHandle.Reset();
        return new SharedMemoryLease(this._waitHandle);
    }

    public void Dispose()
    {
        this._waitHandle.Dispose();
    }

    private readonly EventWaitHandle _waitHandle;
}
