using System;
using System.Collections.Generic;

namespace Gardalor.SelfDiagnostics.Handler
{
    /// <summary>Hands the issues a self-diagnostics check found to whoever shows them.</summary>
    public class IssueRaiser
    {
        public event Action<List<SelfDiagnosticsIssue>> IssuesRaised;

        public void Raise(List<SelfDiagnosticsIssue> issues)
        {
            if (issues.Count > 0)
            {
                IssuesRaised?.Invoke(issues);
            }
        }
    }
}
