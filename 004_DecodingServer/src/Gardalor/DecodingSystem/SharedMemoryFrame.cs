using System;

namespace Gardalor.DecodingSystem
{
    /// <summary>A decoded frame read from a client's shared memory.</summary>
    public abstract class SharedMemoryFrame : DecodedFrame
    {
        protected SharedMemoryFrame(byte[] data, DateTime timestamp, int width, int height)
            : base(data, timestamp, width, height)
        {
        }
    }
}
