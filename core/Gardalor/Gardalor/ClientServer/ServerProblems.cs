namespace Gardalor.ClientServer
{
    /// <summary>The problem a server last had.</summary>
    public enum ServerProblems
    {
        None,
        NotConnected,
        ArchiveError,
        /// <summary>The standalone shell met a critical error of its own (its problems are reported as this).</summary>
        HasServerProblems
    }
}
