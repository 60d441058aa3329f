namespace Gardalor
{
    /// <summary>
    /// Ends the program through its host: TerminateApplication with a restart code (the service
    /// starts the program again), Exit when the program is to stay closed.
    /// </summary>
    public class ApplicationTerminator
    {
        private readonly IApplicationTerminator _hostTerminator;

        public ApplicationTerminator(IApplicationTerminator hostTerminator)
        {
            _hostTerminator = hostTerminator;
        }

        public void TerminateApplication(int exitCode, string reason)
        {
            _hostTerminator.TerminateApplication(exitCode, reason);
        }

        public void Exit(int exitCode, string reason)
        {
            _hostTerminator.TerminateApplication(exitCode, reason);
        }
    }
}
