using Gardalor;

/// <summary>The server's start options, read from its command line.</summary>
internal class AuthLogger : IAuthLogger
{
    private readonly CommandLineArgs2 _commandLineArgs;

    public AuthLogger(CommandLineArgs2 commandLineArgs)
    {
        _commandLineArgs = commandLineArgs;
    }

    public LaunchOptions GetLaunchOptions()
    {
        return new LaunchOptions(_commandLineArgs.Args, _commandLineArgs.IsGuiApplication);
    }

    public LoggingContext GetLoggingContext()
    {
        return new LoggingContext(_commandLineArgs.Args);
    }
}
