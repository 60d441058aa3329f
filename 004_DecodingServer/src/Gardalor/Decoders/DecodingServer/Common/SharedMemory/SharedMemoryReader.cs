using System;
using System.Threading;

namespace Gardalor.Decoders.DecodingServer.Common.SharedMemory
{
    /// <summary>The reading end of a shared memory: its blocks in the order written.</summary>
    internal class SharedMemoryReader : IDisposable
    {
        private readonly SharedMemoryRing _ring;

        public SharedMemoryReader(SharedMemoryRing ring)
        {
            _ring = ring;
        }

        public bool TryRead(out SharedMemoryBlock block)
        {
            return _ring.TryRead(out block);
        }

        /// <summary>Waits for a block up to the timeout (TimeoutException) unless cancelled (OperationCanceledException).</summary>
        public SharedMemoryBlock Read(int timeout, CancellationToken cancellationToken)
        {
            return _ring.Read(timeout, cancellationToken);
        }

        public void Dispose()
        {
            _ring.Dispose();
        }
    }
}
