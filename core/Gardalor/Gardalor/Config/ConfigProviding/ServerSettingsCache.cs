namespace Gardalor.Config.ConfigProviding
{
    /// <summary>
    /// Reads the server settings the video server keeps in force.
    /// </summary>
    public class ServerSettingsCache : IServerSettingsCache
    {
        private readonly VideoServerProvider _videoServerProvider;

        public ServerSettingsCache(VideoServerProvider videoServerProvider)
        {
            _videoServerProvider = videoServerProvider;
        }

        public ServerSettings GetCachedServerSettings()
        {
            return _videoServerProvider.GetServerSettings();
        }
    }
}
