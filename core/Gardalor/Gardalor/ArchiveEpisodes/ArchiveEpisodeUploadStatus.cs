namespace Gardalor.ArchiveEpisodes
{
    /// <summary>
    /// How the upload of an episode to the archive service ended.
    /// </summary>
    public enum ArchiveEpisodeUploadStatus
    {
        Success,
        Error,
        Interrupted,
        ConnectionLost,
        Fatal,
    }
}
