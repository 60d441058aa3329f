using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Threading;
using Gardalor.DecodingProviding;

namespace Gardalor.Decoders.DecodingServer.Common.SharedMemory
{
    /// <summary>
    /// A named shared memory holding a queue of blocks: a status byte (0 while its maker keeps it open), the
    /// index of the first block, of the next free one and the count waiting, then the blocks, each its length
    /// and up to blockSize bytes. The memory is a file of the temporary folder mapped by both sides; its gate
    /// (a named event) lets one side at a time in. The maker's side closes it (status 1) and deletes the file.
    /// </summary>
    internal unsafe class SharedMemoryRing : IDisposable
    {
        private const int HeaderSize = 16;
        private const int PollMilliseconds = 2;
        private const int GateTimeoutMilliseconds = 30000;

        private readonly SharedMemoryGate _gate;
        private readonly MemoryMappedFile _file;
        private readonly MemoryMappedViewAccessor _view;
        private readonly byte* _base;
        private readonly bool _maker;
        private readonly string _path;
        private readonly int _blockSize;
        private readonly int _blockCount;
        private int _handedOut;

        public SharedMemoryRing(string name, SharedMemoryFileMode mode, int blockSize, int blockCount)
        {
            _blockSize = blockSize;
            _blockCount = blockCount;
            _maker = mode == SharedMemoryFileMode.Create;
            _path = Path.Combine(Path.GetTempPath(), "Gardalor.DecodingServer", name);
            // Opening fails with WaitHandleCannotBeOpenedException while no maker runs.
            _gate = new SharedMemoryGate(name + "_Gate", mode);
            long capacity = HeaderSize + (long)blockCount * (4 + blockSize);
            if (_maker)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_path));
                using (var stream = new FileStream(_path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete))
                {
                    stream.SetLength(capacity);
                }
            }
            _file = MemoryMappedFile.CreateFromFile(_path, FileMode.Open, null, 0, MemoryMappedFileAccess.ReadWrite);
            _view = _file.CreateViewAccessor(0, 0, MemoryMappedFileAccess.ReadWrite);
            byte* pointer = null;
            _view.SafeMemoryMappedViewHandle.AcquirePointer(ref pointer);
            _base = pointer;
        }

        private int* Header => (int*)_base;

        /// <summary>Adds a block, waiting up to the timeout while the queue is full.</summary>
        public void Write(byte[] buffer, int offset, int count, int timeout, CancellationToken cancellationToken)
        {
            if (count > _blockSize)
            {
                throw new ArgumentOutOfRangeException("count", "The block is larger than the shared memory's blocks");
            }
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(timeout);
            while (true)
            {
                using (SharedMemoryLease lease = Enter())
                {
                    if (Header[3] < _blockCount)
                    {
                        byte* block = Block(Header[2]);
                        *(int*)block = count;
                        System.Runtime.InteropServices.Marshal.Copy(buffer, offset, (IntPtr)(block + 4), count);
                        Header[2] = (Header[2] + 1) % _blockCount;
                        Header[3]++;
                        return;
                    }
                }
                Wait(deadline, cancellationToken);
            }
        }

        /// <summary>The next block not yet handed out; disposing it frees its place. Blocks are freed in order.</summary>
        public bool TryRead(out SharedMemoryBlock block)
        {
            using (SharedMemoryLease lease = Enter())
            {
                if (Header[3] <= _handedOut)
                {
                    block = null;
                    return false;
                }
                byte* data = Block((Header[1] + _handedOut) % _blockCount);
                _handedOut++;
                var view = new SharedMemoryView(_gate, (IntPtr)(data + 4), *(int*)data, (IntPtr)_base);
                block = new SharedMemoryBlock(view, Free);
                return true;
            }
        }

        public SharedMemoryBlock Read(int timeout, CancellationToken cancellationToken)
        {
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(timeout);
            SharedMemoryBlock block;
            while (!TryRead(out block))
            {
                Wait(deadline, cancellationToken);
            }
            return block;
        }

        public void Dispose()
        {
            if (_maker)
            {
                using (Enter())
                {
                    *_base = 1;
                }
            }
            _view.SafeMemoryMappedViewHandle.ReleasePointer();
            _view.Dispose();
            _file.Dispose();
            if (_maker)
            {
                File.Delete(_path);
                _gate.Dispose();
            }
        }

        private byte* Block(int index)
        {
            return _base + HeaderSize + (long)index * (4 + _blockSize);
        }

        private void Free()
        {
            using (Enter())
            {
                Header[1] = (Header[1] + 1) % _blockCount;
                Header[3]--;
                _handedOut--;
            }
        }

        /// <summary>Takes the gate; the memory must still be open.</summary>
        private SharedMemoryLease Enter()
        {
            SharedMemoryLease lease;
            try
            {
                lease = _gate.Acquire(GateTimeoutMilliseconds);
            }
            catch (TimeoutException)
            {
                throw new SharedMemoryAccessException("Failed to get a token to access Shared Memorie.");
            }
            if (*_base != 0)
            {
                lease.Dispose();
                throw new SharedMemoryAccessException("Shared Memori status is not equal to zero.Most likely the memory is closed.");
            }
            return lease;
        }

        private static void Wait(DateTime deadline, CancellationToken cancellationToken)
        {
            if (DateTime.UtcNow >= deadline)
            {
                throw new TimeoutException("No place or no block in the shared memory in time.");
            }
            cancellationToken.WaitHandle.WaitOne(PollMilliseconds);
            cancellationToken.ThrowIfCancellationRequested();
        }
    }
}
