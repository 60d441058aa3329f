using System;

namespace Gardalor.PlatformDependent.PerfomanceCounters.Exceptions
{
    /// <summary>The system's memory status could not be read.</summary>
    public class MemoryStatusReadException : Exception
    {
        public MemoryStatusReadException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
