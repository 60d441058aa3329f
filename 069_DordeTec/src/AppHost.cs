using System;

/// <summary>Ends the program at once with an exit code (before its window and services are up).</summary>
public static class AppHost
{
    public static void Exit(int exitCode)
    {
        ErrorReporter.LogInfo("Exit with code " + exitCode);
        Environment.Exit(exitCode);
    }
}
