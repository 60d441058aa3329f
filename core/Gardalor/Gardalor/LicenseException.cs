using System;

namespace Gardalor
{
    /// <summary>The licence does not allow what was asked.</summary>
    [Serializable]
    public class LicenseException : GardalorException
    {
        public LicenseException(string message)
            : base(message)
        {
        }
    }
}
