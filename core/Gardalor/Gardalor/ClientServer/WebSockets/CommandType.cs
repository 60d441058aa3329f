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
        Authorize,
        SubscribeEventsCommand,
        UnsubscribeEventsCommand,
        ProcessCoreEvent,
        GetStreamsStatistics,
        CreateVideoAnalyticsServerCamera,
        CreateExternalCamera = CreateVideoAnalyticsServerCamera,
        TryAddClientConnection = 10,
        RemoveClientsConnections,
        ForceAddClientConnections,
        SubscribeEvents = SubscribeEventsCommand,

        /// <summary>An analyst's command to the video-analytics server that runs the analyst.</summary>
        ExecutePluginCommand = ForceAddClientConnections + 1,

        /// <summary>A client's request to follow a session's alarms (the messenger integration's web socket command).</summary>
        AlarmNotify,
    }
}
