using System;

namespace Gardalor.ActiveDirectory.Exceptions
{
    /// <summary>The domain can't be reached.</summary>
    public class DomainUnavailableActiveDirectoryException : Exception
    {
        public DomainUnavailableActiveDirectoryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
