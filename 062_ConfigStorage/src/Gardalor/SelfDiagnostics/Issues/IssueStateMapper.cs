using System;
using System.Security.Cryptography;
using System.Text;

namespace Gardalor.SelfDiagnostics.Issues
{
    /// <summary>An issue as the clients get it (SelfDiagnosticsIssue), and back; its id is made of its kind, source and subject.</summary>
    public static class IssueStateMapper
    {
        public static SelfDiagnosticsIssue ToSelfDiagnosticsIssue(IssueState issue)
        {
            return new SelfDiagnosticsIssue
            {
                Id = IdOf(issue),
                Code = issue.Code.ToString(),
                Source = issue.Source,
                IssueKeyInfo = issue.IssueKeyInfo,
                Description = issue.Code + (string.IsNullOrEmpty(issue.IssueKeyInfo) ? string.Empty : " " + issue.IssueKeyInfo) + " (" + issue.Source + ")",
                SelfDiagnosticsIssueStatus = issue.Status == IssueStatus.Positive ? SelfDiagnosticsIssueStatus.TherapyCompleted : SelfDiagnosticsIssueStatus.Detected
            };
        }

        public static IssueState FromSelfDiagnosticsIssue(SelfDiagnosticsIssue issue)
        {
            return new IssueState((IssueCode)Enum.Parse(typeof(IssueCode), issue.Code))
            {
                Source = issue.Source,
                IssueKeyInfo = issue.IssueKeyInfo,
                Status = issue.SelfDiagnosticsIssueStatus == SelfDiagnosticsIssueStatus.TherapyCompleted ? IssueStatus.Positive : IssueStatus.Negative
            };
        }

        private static Guid IdOf(IssueState issue)
        {
            using (var md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(issue.Code + "|" + issue.Source + "|" + issue.IssueKeyInfo)));
            }
        }
    }
}
