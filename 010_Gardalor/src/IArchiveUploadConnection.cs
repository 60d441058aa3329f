/*
 * Disposable connection to the archive service that uploads episodes from a frame enumerator and
 * receives frames. Both calls take a cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.ArchiveEpisodes;
using Gardalor.Archiving;

public interface IArchiveUploadConnection : IDisposable
{
	Task<ArchiveEpisodeUploadStatus> UploadEpisodeAsync(long episodeId, IArchiveFrameEnumerator uploadInfo, CancellationToken token);
	Task<IArchiveDownloadTracker> ReceiveFramesAsync(long packetReceiverId, ArchiveFramesReceiverParams framesReceiverParams, int maxPacketSize, CancellationToken token);
}
