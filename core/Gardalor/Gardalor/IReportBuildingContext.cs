namespace Gardalor
{
    /// <summary>
    /// The state of one report build, as the report sees it while it builds.
    /// </summary>
    public interface IReportBuildingContext
    {
        /// <summary>Throws OperationCanceledException when the build was cancelled.</summary>
        void ThrowIfCancellationRequested();

        /// <summary>Runs the action on the thread that started the build (the screen's) and waits for it.</summary>
        void InvokeUiSync(System.Action action);
    }
}
