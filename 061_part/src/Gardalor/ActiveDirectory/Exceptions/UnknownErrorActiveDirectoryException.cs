using System;

namespace Gardalor.ActiveDirectory.Exceptions
{
    /// <summary>The domain failed in another way.</summary>
    public class UnknownErrorActiveDirectoryException : Exception
    {
        public UnknownErrorActiveDirectoryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
