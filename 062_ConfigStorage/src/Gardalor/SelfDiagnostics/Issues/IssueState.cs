using System;

namespace Gardalor.SelfDiagnostics.Issues
{
    /// <summary>An issue the server found: its kind, the part that found it, what it is about, and whether it is still there.</summary>
    public class IssueState
    {
        public IssueState(IssueCode code)
        {
            Code = code;
        }

        public IssueCode Code { get; }

        public string Source { get; set; }

        public string IssueKeyInfo { get; set; }

        public IssueStatus Status { get; set; } = IssueStatus.Negative;

        public DateTime DetectedUtc { get; set; } = DateTime.UtcNow;

        public bool IsSame(IssueCode code, string source, string issueKeyInfo)
        {
            return Code == code && Source == source && IssueKeyInfo == issueKeyInfo;
        }
    }
}
