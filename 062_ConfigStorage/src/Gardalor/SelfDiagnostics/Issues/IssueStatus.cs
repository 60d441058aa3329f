namespace Gardalor.SelfDiagnostics.Issues
{
    /// <summary>An issue is there (negative) or has gone (positive).</summary>
    public enum IssueStatus
    {
        Negative,
        Positive
    }
}
