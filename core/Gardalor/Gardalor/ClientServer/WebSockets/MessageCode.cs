namespace Gardalor.ClientServer.WebSockets
{
    /// <summary>
    /// What a response over a web socket reports.
    /// </summary>
    public enum MessageCode
    {
        Ok,
        Error,
        ArchiveEpisodeDownloadEndedOrCancelled,
        ArchiveEpisodeUploadResult,
        OK = Ok,
        Success = Ok,
    }
}
