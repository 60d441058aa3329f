using System;
using System.Linq;

/// <summary>
/// The server's start options from its command line: -console (it runs in a console and hands its
/// config to whoever asks for it to configure), -safe (it starts without its outside connections) and
/// whether it runs without screens (the server always does).
/// </summary>
internal class LaunchOptions
{
    private readonly string[] _args;
    private readonly bool _isGuiApplication;

    public LaunchOptions(string[] args, bool isGuiApplication)
    {
        _args = args ?? new string[0];
        _isGuiApplication = isGuiApplication;
    }

    public bool IsConsoleMode()
    {
        return Has("-console");
    }

    public bool IsSafeMode()
    {
        return Has("-safe");
    }

    public bool IsHeadlessMode()
    {
        return !_isGuiApplication;
    }

    private bool Has(string option)
    {
        return _args.Any(arg => string.Equals(arg, option, StringComparison.OrdinalIgnoreCase));
    }
}
