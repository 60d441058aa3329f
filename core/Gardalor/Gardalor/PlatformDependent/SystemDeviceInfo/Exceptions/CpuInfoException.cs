using System;

namespace Gardalor.PlatformDependent.SystemDeviceInfo.Exceptions
{
    /// <summary>What the system tells of its processor could not be read.</summary>
    public class CpuInfoException : Exception
    {
        public CpuInfoException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
