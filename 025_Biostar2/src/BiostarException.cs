/*
 * Wraps a message and an inner exception in one named exception type.
 */
using System;

public class BiostarException : Exception
{
    public BiostarException(String message, Exception inner) : base(message, inner) { }
}
