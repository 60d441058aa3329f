namespace Gardalor.ArchiveEpisodes
{
    public enum ArchiveEpisodeDownloadMessageCode
    {
        Start,
        Stop,
    }
}
