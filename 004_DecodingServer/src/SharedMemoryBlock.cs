using System;

/// <summary>
/// A block read from a shared memory, or a part of one from an offset on. Opening it enters the memory;
/// a part opened while its block is open shares the entry (the gate is not taken twice). Disposing the
/// block read frees its place in the memory; disposing a part does nothing.
/// </summary>
internal class SharedMemoryBlock : IDisposable
{
    private readonly SharedMemoryView _view;
    private readonly int _offset;
    private readonly Entry _entry;
    private Action _release;

    /// <summary>The open entry the block and its parts share: the first opened stream's start and lease.</summary>
    private class Entry
    {
        public int OpenStreams;
        public IntPtr Address;
        public int Size;
        public SharedMemoryLease Lease;
    }

    public SharedMemoryBlock(SharedMemoryView view, Action release)
        : this(view, 0, new Entry(), release)
    {
    }

    private SharedMemoryBlock(SharedMemoryView view, int offset, Entry entry, Action release)
    {
        _view = view;
        _offset = offset;
        _entry = entry;
        _release = release;
    }

    public SharedMemoryStream Open()
    {
        lock (_entry)
        {
            SharedMemoryStream stream;
            if (_entry.OpenStreams > 0)
            {
                stream = new SharedMemoryStream(_entry.Address + _offset, _entry.Size - _offset, _entry.Lease);
            }
            else
            {
                stream = _view.Open();
                _entry.Address = stream.Address - _offset;
                _entry.Size = stream.Size + _offset;
                _entry.Lease = stream.Lease;
            }
            _entry.OpenStreams++;
            stream.Closed = () =>
            {
                lock (_entry)
                {
                    _entry.OpenStreams--;
                }
            };
            return stream;
        }
    }

    public SharedMemoryStream OpenStream()
    {
        return Open();
    }

    public SharedMemoryBlock Slice(int offset)
    {
        return new SharedMemoryBlock(_view.Slice(offset), _offset + offset, _entry, null);
    }

    public SharedMemoryBlock CreateSubBlock(int offset)
    {
        return Slice(offset);
    }

    public void Dispose()
    {
        Action release = _release;
        _release = null;
        release?.Invoke();
    }
}
