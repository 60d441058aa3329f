namespace Gardalor
{
    /// <summary>
    /// Ends the running application with an exit code; the reason goes to the log.
    /// </summary>
    public interface IApplicationTerminator
    {
        void TerminateApplication(int exitCode, string reason);
    }
}
