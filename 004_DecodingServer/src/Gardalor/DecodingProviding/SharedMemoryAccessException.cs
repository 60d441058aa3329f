using System;

namespace Gardalor.DecodingProviding
{
    /// <summary>The shared memory can't be entered: its gate stays taken, or its maker closed it.</summary>
    [Serializable]
    public class SharedMemoryAccessException : Exception
    {
        public SharedMemoryAccessException(string message)
            : base(message)
        {
        }
    }
}
