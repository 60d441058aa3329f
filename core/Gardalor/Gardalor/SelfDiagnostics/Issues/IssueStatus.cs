namespace Gardalor.SelfDiagnostics.Issues
{
    /// <summary>An issue is there (negative, active) or has gone (positive, resolved).</summary>
    public enum IssueStatus
    {
        Negative,
        Positive,
        Active = Negative,
        Resolved = Positive
    }
}
