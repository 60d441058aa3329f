namespace Gardalor.SelfDiagnostics.Issues
{
    /// <summary>The kinds of issue the shell finds.</summary>
    public enum IssueCode
    {
        /// <summary>The users of the server's config could not be checked at a sign-in.</summary>
        eModelAuthenticationFailed
    }
}
