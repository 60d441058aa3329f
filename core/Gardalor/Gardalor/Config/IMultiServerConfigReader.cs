namespace Gardalor.Config
{
    /// <summary>Reads the settings of the system's servers from the common config.</summary>
    public interface IMultiServerConfigReader
    {
        /// <summary>The server's name in the config; empty when the config has no such server.</summary>
        string GetServerName(System.Guid serverId);
    }
}
