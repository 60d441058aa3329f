using System;
using System.Threading;

namespace Gardalor.Decoders.DecodingServer.Common.SharedMemory
{
    /// <summary>The writing end of a shared memory.</summary>
    internal class SharedMemoryWriter : IDisposable
    {
        private readonly SharedMemoryRing _ring;

        public SharedMemoryWriter(SharedMemoryRing ring)
        {
            _ring = ring;
        }

        /// <summary>Waits for a free block up to the timeout (TimeoutException) unless cancelled (OperationCanceledException).</summary>
        public void Write(byte[] buffer, int offset, int count, int timeout, CancellationToken cancellationToken)
        {
            _ring.Write(buffer, offset, count, timeout, cancellationToken);
        }

        public void Dispose()
        {
            _ring.Dispose();
        }
    }
}
