using Gardalor.SelfDiagnostics.Issues;

/// <summary>Receives an issue a part of the shell found.</summary>
public delegate void IssueHandler(DiagnosticIssue issue);
