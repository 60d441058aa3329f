namespace Gardalor.SelfDiagnostics
{
    /// <summary>How far the server got with an issue it found in itself.</summary>
    public enum SelfDiagnosticsIssueStatus
    {
        Detected,
        TherapyInProgress,
        TherapyCompleted
    }
}
