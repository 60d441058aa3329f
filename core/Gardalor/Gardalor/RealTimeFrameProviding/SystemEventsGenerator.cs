using Gardalor.ClientServer;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>Raises a system event on every server of the set; a server that fails is logged and the others still get it.</summary>
    public class SystemEventsGenerator
    {
        private readonly IServerUrlsSet _serverUrlsSet;

        public SystemEventsGenerator(IServerUrlsSet serverUrlsSet)
        {
            _serverUrlsSet = serverUrlsSet;
        }

        public void GenerateSystemEventOnServer(CoreEvent coreEvent)
        {
            foreach (ServerUrls serverUrls in _serverUrlsSet.GetServerUrlsList())
            {
                var error = ArchiveConnection.SendRequest(new GenerateSystemEventRequest(serverUrls, coreEvent, AuthInfo.GetCurrent()));
                if (error != null)
                {
                    ErrorLogger.Log(error, "System event was not raised on " + serverUrls);
                }
            }
        }
    }
}
