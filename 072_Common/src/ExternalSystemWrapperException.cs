/*
 * Exception type that always pairs its own message with a wrapped inner exception.
 */
using System;

public class ExternalSystemWrapperException : Exception
{
    public ExternalSystemWrapperException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
