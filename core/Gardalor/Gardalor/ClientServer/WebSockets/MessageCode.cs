namespace Gardalor.ClientServer.WebSockets
{
    /// <summary>
    /// What a response over a web socket reports.
    /// </summary>
    public enum MessageCode
    {
        Ok,
        OK = Ok,
        Error,
        ArchiveEpisodeDownloadEndedOrCancelled,
        ArchiveEpisodeUploadResult,
    }
}
