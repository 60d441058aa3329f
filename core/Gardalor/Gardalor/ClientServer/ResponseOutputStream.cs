using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Writes a response body to a client: a write that the client does not take within the time
    /// limit fails (the client is gone), and the rate can be capped (0: no cap).
    /// </summary>
    public class ResponseOutputStream : IDisposable
    {
        private readonly Stream _output;
        private readonly int _writeTimeoutMs;
        private readonly int _maxBytesPerSecond;
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        private long _written;

        public ResponseOutputStream(Stream output, int writeTimeoutSeconds, int maxBytesPerSecond)
        {
            _output = output;
            _writeTimeoutMs = writeTimeoutSeconds * 1000;
            _maxBytesPerSecond = maxBytesPerSecond;
        }

        public void Write(byte[] buffer, int offset, int count, bool flush)
        {
            if (!_output.WriteAsync(buffer, offset, count).Wait(_writeTimeoutMs))
            {
                throw new IOException("The client did not take the data in time.");
            }
            if (flush)
            {
                _output.Flush();
            }
            _written += count;
            if (_maxBytesPerSecond > 0)
            {
                long dueMs = _written * 1000 / _maxBytesPerSecond;
                if (dueMs > _clock.ElapsedMilliseconds)
                {
                    Thread.Sleep((int)(dueMs - _clock.ElapsedMilliseconds));
                }
            }
        }

        public void Dispose()
        {
            _output.Flush();
        }
    }
}
