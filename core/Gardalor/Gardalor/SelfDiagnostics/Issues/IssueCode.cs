namespace Gardalor.SelfDiagnostics.Issues
{
    /// <summary>The kinds of issue the server's self-diagnostics and the standalone shell know.</summary>
    public enum IssueCode
    {
        ArchivingServerOffline,
        ServerHighLoadCpu,
        ServerHighLoadMem,

        /// <summary>The users of the server's config could not be checked at a sign-in.</summary>
        eModelAuthenticationFailed
    }
}
