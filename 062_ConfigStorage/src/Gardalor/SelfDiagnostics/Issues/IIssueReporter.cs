namespace Gardalor.SelfDiagnostics.Issues
{
    /// <summary>Where the server's parts report an issue they found (negative) or saw go (positive).</summary>
    public interface IIssueReporter
    {
        void PushNegativeIssue(IssueState issue);

        void PushPositiveIssue(IssueState issue);
    }
}
