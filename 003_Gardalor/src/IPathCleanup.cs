/// <summary>
/// Logs where a step of an archive repair starts and where it ends.
/// </summary>
internal interface IPathCleanup
{
    void LogStepStarted(string message);
    void LogStepEnded(string message);
}
