using System;
using System.Linq;

/// <summary>The server logs a misuse it expects (an unlicensed video wall) only as a debug message when started with -debuglog.</summary>
internal class LoggingContext
{
    private readonly string[] _args;

    public LoggingContext(string[] args)
    {
        _args = args ?? new string[0];
    }

    public bool IsDebugOnly()
    {
        return _args.Any(arg => string.Equals(arg, "-debuglog", StringComparison.OrdinalIgnoreCase));
    }
}
