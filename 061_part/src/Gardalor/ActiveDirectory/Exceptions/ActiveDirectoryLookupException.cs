using System;

namespace Gardalor.ActiveDirectory.Exceptions
{
    /// <summary>The user or group was not found in the domain.</summary>
    public class ActiveDirectoryLookupException : Exception
    {
        public ActiveDirectoryLookupException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
