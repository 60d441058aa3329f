/*
 * Exception type that carries only a detailed message and no inner exception.
 */
using System;

public class ExternalSystemConfigurationException : Exception
{
    public ExternalSystemConfigurationException(string detailedMessage) : base(detailedMessage)
    {
    }
}
