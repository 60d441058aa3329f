/*
 * Exception type carrying only a message, kept apart from the other external system exceptions.
 */
using System;

public class ExternalSystemStateException : Exception
{
    public ExternalSystemStateException(string message) : base(message)
    {
    }
}
