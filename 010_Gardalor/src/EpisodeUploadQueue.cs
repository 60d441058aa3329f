using System.IO;
using System.Threading;
using Gardalor;

/// <summary>
/// The episodes recorded on this server that wait to go to the archive service, each kept in the data
/// folder as Episodes/{session}/{episode number}.frames: its frames one after another, each a 32-bit
/// length and the frame as FrameMessageCodec writes it.
/// </summary>
internal class EpisodeUploadQueue : IService, IEpisodeUploadQueue
{
    public IArchiveFrameEnumerator GetEpisodeFrames(ArchiveEpisodeInfo episodeInfo, CancellationToken cancellationToken)
    {
        string file = Path.Combine(AppDataPaths.DataFolder, "Episodes", episodeInfo.SessionId.ToString(), episodeInfo.EpisodeNumber + ".frames");
        return new EpisodeFramesReader(File.OpenRead(file), cancellationToken);
    }
}
