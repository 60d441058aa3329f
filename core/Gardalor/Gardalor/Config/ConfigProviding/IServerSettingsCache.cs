namespace Gardalor.Config.ConfigProviding
{
    /// <summary>
    /// The server settings in force, for the parts that read them on every request.
    /// </summary>
    public interface IServerSettingsCache
    {
        ServerSettings GetCachedServerSettings();
    }
}
