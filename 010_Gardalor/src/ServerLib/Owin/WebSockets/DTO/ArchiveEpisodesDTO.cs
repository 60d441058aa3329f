/*
 * Commands and response payloads for downloading and uploading archive episodes over web sockets.
 * Each command constructor sets its command type and a new request id, while the responses are
 * plain settable property bags.
 */
namespace ServerLib.Owin.WebSockets.DTO
{
  using Gardalor.ArchiveEpisodes;
  using Gardalor.Archiving;
  using Gardalor.ClientServer.WebSockets;
  using System;

  [Serializable]
  [GardalorSerializable]
  public class ArchiveEpisodeDownloadCommand : BaseClientCommand
  {
    public ArchiveEpisodeDownloadCommand(
      long episodeId, Guid downloadId, ArchiveEpisodeDownloadMessageCode messageCode, ArchiveFramesReceiverParams receiverParams, int bufferedReadPortion)
    {
      EpisodeId = episodeId;
      MessageCode = messageCode;
      ReceiverParams = receiverParams;
      BufferedReadPortion = bufferedReadPortion;
      DownloadId = downloadId;
      // Every construction gets a new RequestId, so two commands with the same episode and
      // download id are still separate requests.
      RequestId = Guid.NewGuid();
      CommandType = CommandType.ArchiveEpisodeDownload;
    }

    /// <summary>
    /// Get-only, so the episode id is fixed at construction; the other download fields stay
    /// settable.
    /// </summary>
    public long EpisodeId { get; }
    public Guid DownloadId { get; set; }
    public ArchiveEpisodeDownloadMessageCode MessageCode { get; set; }
    public ArchiveFramesReceiverParams ReceiverParams { get; set; }
    public int BufferedReadPortion { get; set; }
  }

  [Serializable]
  [GardalorSerializable]
  public class ArchiveEpisodeDownloadResponseParams
  {
    public Guid DownloadId { get; set; }
    public ArchiveEpisodeDownloadStatus ArchiveEpisodeDownloadStatus { get; set; }
  }

  [Serializable]
  [GardalorSerializable]
  public class ArchiveEpisodeUploadCommand : BaseClientCommand
  {
    public ArchiveEpisodeUploadCommand(long episodeId, Guid uploadId, ArchiveEpisodeUploadMessageCode messageCode)
    {
      EpisodeId = episodeId;
      UploadId = uploadId;
      MessageCode = messageCode;
      RequestId = Guid.NewGuid();
      CommandType = CommandType.ArchiveEpisodeUpload;
    }

    /// <summary>
    /// All three upload properties are get-only and can be set only by the constructor.
    /// </summary>
    public long EpisodeId { get; }
    public Guid UploadId { get; }
    public ArchiveEpisodeUploadMessageCode MessageCode { get; }
  }

  [Serializable]
  [GardalorSerializable]
  public class ArchiveEpisodeUploadResponse
  {
    public Guid UploadId { get; set; }
    public ArchiveEpisodeUploadStatus UploadStatus { get; set; }
  }
}
