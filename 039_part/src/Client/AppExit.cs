using System;
using Gardalor;

internal static class AppExit
{
    public static void Exit(int exitCode)
    {
        AppLog.Info("Client exits with code " + exitCode);
        Environment.Exit(exitCode);
    }
}
