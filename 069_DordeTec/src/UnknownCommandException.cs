using System;

/// <summary>A command no handler knows.</summary>
public class UnknownCommandException : Exception
{
    public UnknownCommandException(CommandLine command)
        : base("Unknown command: " + command)
    {
    }
}
