using System.Collections.Generic;
using System.Linq;

namespace Gardalor.SelfDiagnostics.Issues
{
    /// <summary>
    /// The issues the server's parts reported: a negative report adds an issue (or renews it), a positive
    /// one marks it gone; a gone issue stays listed until it is removed.
    /// </summary>
    public class SelfDiagnosticsController : IIssueReporter
    {
        private readonly List<IssueState> _issues = new List<IssueState>();

        public void PushNegativeIssue(IssueState issue)
        {
            lock (_issues)
            {
                _issues.RemoveAll(known => known.IsSame(issue.Code, issue.Source, issue.IssueKeyInfo));
                issue.Status = IssueStatus.Negative;
                _issues.Add(issue);
            }
        }

        public void PushPositiveIssue(IssueState issue)
        {
            lock (_issues)
            {
                foreach (IssueState known in _issues.Where(known => known.IsSame(issue.Code, issue.Source, issue.IssueKeyInfo)))
                {
                    known.Status = IssueStatus.Positive;
                }
            }
        }

        public List<IssueState> GetIssuesList()
        {
            lock (_issues)
            {
                return _issues.ToList();
            }
        }

        /// <summary>Removes an issue that has gone; one still there is marked gone instead, so it goes at the next removal.</summary>
        public void RemoveOrChangeActualityState(IssueCode code, string source, string issueKeyInfo)
        {
            lock (_issues)
            {
                foreach (IssueState issue in _issues.Where(known => known.IsSame(code, source, issueKeyInfo)).ToList())
                {
                    if (issue.Status == IssueStatus.Positive)
                    {
                        _issues.Remove(issue);
                    }
                    else
                    {
                        issue.Status = IssueStatus.Positive;
                    }
                }
            }
        }
    }
}
