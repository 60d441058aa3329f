namespace Gardalor.ClientServer
{
    /// <summary>The problem a server last had.</summary>
    public enum ServerProblems
    {
        None,
        NotConnected,
        ArchiveError
    }
}
