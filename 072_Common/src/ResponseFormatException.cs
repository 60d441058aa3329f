using System;

/// <summary>
/// The external system answered in a form that could not be read (often a wrong port or protocol).
/// </summary>
public class ResponseFormatException : ExternalSystemWrapperException
{
    public ResponseFormatException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
