namespace Gardalor.SelfDiagnostics.Issues
{
    /// <summary>The kinds of issue the server's self-diagnostics knows.</summary>
    public enum IssueCode
    {
        ArchivingServerOffline,
        ServerHighLoadCpu,
        ServerHighLoadMem
    }
}
