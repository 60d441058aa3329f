namespace Gardalor.GUI.ArchiveEpisodes
{
    /// <summary>Where an episode is in its upload to the episode storage.</summary>
    public enum FragmentStatus
    {
        Unknown,
        Queued,
        Uploading,
        Uploaded,
        UploadFailed
    }
}
