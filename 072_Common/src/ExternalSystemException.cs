/*
 * Exception type built either from a message alone or from a message that wraps an inner
 * exception.
 */
using System;

public class ExternalSystemException : Exception
{
    public ExternalSystemException(string message) : base(message)
    {
    }

    public ExternalSystemException(string message, Exception exc) : base(message, exc)
    {
    }
}
