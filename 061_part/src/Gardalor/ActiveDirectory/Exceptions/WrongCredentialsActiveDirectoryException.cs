using System;

namespace Gardalor.ActiveDirectory.Exceptions
{
    /// <summary>The domain refused the user's name or password.</summary>
    public class WrongCredentialsActiveDirectoryException : Exception
    {
        public WrongCredentialsActiveDirectoryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
