namespace Gardalor.ArchiveEpisodes
{
    public enum ArchiveEpisodeUploadMessageCode
    {
        StartUpload,
        EndOfArchive,
    }
}
