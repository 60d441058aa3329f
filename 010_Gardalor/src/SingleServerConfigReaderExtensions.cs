using Gardalor.Config;

public static class SingleServerConfigReaderExtensions
{
    /// <summary>The ports of this server as its config names them; none (0) while the config has no such server.</summary>
    public static PortSettings GetPortSettings(this ISingleServerConfigReader reader)
    {
        SecServer server = reader.TryGetSingleServerConfig()?.Config.GetServer(reader.TryGetServerId());
        return server == null ? new PortSettings(0, 0) : new PortSettings(server.Port, server.SslPort);
    }
}
