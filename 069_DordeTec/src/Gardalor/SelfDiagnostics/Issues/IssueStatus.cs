namespace Gardalor.SelfDiagnostics.Issues
{
    /// <summary>An issue is still there (Active) or has gone (Resolved).</summary>
    public enum IssueStatus
    {
        Active,
        Resolved
    }
}
