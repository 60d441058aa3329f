using System;
using System.Collections.Generic;
using Gardalor.SelfDiagnostics.Issues;

/// <summary>The shell's self-diagnostics: the issues its parts report (Report), listed in the status window.</summary>
public class ServerLoader
{
    private readonly List<DiagnosticIssue> _issues = new List<DiagnosticIssue>();

    public event Action IssuesChanged;

    public void Report(DiagnosticIssue issue)
    {
        lock (_issues)
            _issues.Add(issue);
        IssuesChanged?.Invoke();
    }

    public IReadOnlyList<DiagnosticIssue> GetIssues()
    {
        lock (_issues)
            return _issues.ToArray();
    }
}
