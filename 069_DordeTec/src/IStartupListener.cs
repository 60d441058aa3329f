using System;

/// <summary>
/// Told of the program's start and end (SessionShutdownHandler): at the start the time (UTC) and the
/// status code, at a system shutdown the shutdown; ServerProblemReporter hands on the server's problems
/// as status codes.
/// </summary>
internal interface IStartupListener
{
    void WriteCurrentTimeUtc(DateTime time);

    void WriteStatusCode(int code);

    void WriteShutdown();
}
