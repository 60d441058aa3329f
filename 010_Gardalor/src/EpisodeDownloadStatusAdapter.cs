/*
 * Presents a download status fixed at construction as an IArchiveDownloadTracker. Result and
 * Status return that status unchanged, while StatusObject and CurrentFrame are always null.
 */
using Gardalor;
using Gardalor.ArchiveEpisodes;
using System.Threading.Tasks;

/// <summary>
/// Заглушка для скачивания фида в виде файла
/// </summary>
public class EpisodeDownloadStatusAdapter : IArchiveDownloadTracker
{
    private readonly ArchiveEpisodeDownloadStatus _result;

    public EpisodeDownloadStatusAdapter(ArchiveEpisodeDownloadStatus result)
    {
        _result = result;
    }

    public object StatusObject => null;

    public ArchiveEpisodeDownloadStatus Result => _result;

    public ArchiveEpisodeDownloadStatus Status => Result;

    public object CurrentFrame => StatusObject;

    public Task<ArchiveEpisodeDownloadStatus> GetDownloadStatusAsync()
    {
        // Completes synchronously, and no download work happens here.
        return Task.FromResult(Result);
    }
}
