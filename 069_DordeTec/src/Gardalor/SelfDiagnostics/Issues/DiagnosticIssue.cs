using System;
using Localization;

namespace Gardalor.SelfDiagnostics.Issues
{
    /// <summary>An issue the shell found: its kind, the process it happened in, when, and whether it is still there.</summary>
    public class DiagnosticIssue
    {
        private IssueStatus _status = IssueStatus.Active;

        public DiagnosticIssue(IssueCode code)
        {
            Code = code;
        }

        public IssueCode Code { get; }

        public int ProcessId { get; private set; }

        public DateTime DetectedUtc { get; } = DateTime.UtcNow;

        public string Description => Code.GetLocalizedDescription();

        public void SetProcessId(int processId)
        {
            ProcessId = processId;
        }

        public IssueStatus GetIssueStatus()
        {
            return _status;
        }

        public void Resolve()
        {
            _status = IssueStatus.Resolved;
        }
    }
}
