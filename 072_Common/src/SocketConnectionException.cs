using System;

/// <summary>
/// The external system could not be reached; the inner exception is the transport failure.
/// </summary>
public class SocketConnectionException : ExternalSystemWrapperException
{
    public SocketConnectionException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
