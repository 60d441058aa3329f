/*
 * Two-valued queue answer, where zero, the default, means RetryLater.
 */
namespace Gardalor.ArchiveEpisodes {

    public enum ServerEpisodesQueueStatus {
        RetryLater = 0,
        EpisodeReadyForUpload = 1
    }
}
