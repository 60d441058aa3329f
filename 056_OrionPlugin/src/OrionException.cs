using System;

/// <summary>
/// The Orion Pro module answered a call with an error.
/// </summary>
internal class OrionException : Exception
{
    public OrionException(string message)
        : base(message)
    {
    }
}
