namespace Gardalor.ClientServer.WebSockets
{
    /// <summary>
    /// The kind of a command sent over a web socket, and of the response to it.
    /// </summary>
    public enum CommandType
    {
        KeepAlive,
        MessageService,
        ArchiveEpisodeDownload,
        ArchiveEpisodeUpload,

        // The video-analytics server link: the camera a server has the analytics server analyse, its
        // events, and an analyst's command.
        Authorize,
        CreateExternalCamera,
        SubscribeEvents,
        ExecutePluginCommand,
        ProcessCoreEvent,
    }
}
