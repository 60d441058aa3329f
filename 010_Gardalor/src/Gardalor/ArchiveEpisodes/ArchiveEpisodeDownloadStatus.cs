/*
 * Status codes for archive frame downloads, where InProcess is zero and therefore the default
 * value.
 */
namespace Gardalor.ArchiveEpisodes
{
    public enum ArchiveEpisodeDownloadStatus
    {
        InProcess = 0,
        EndOfFragment,
        DownloadCancelled,
        ConnectionLost,
        UnknownError,
        FragmentNotFound
    }
}
