/// <summary>The ports a server listens on: HTTP (also called its server or TCP port) and HTTPS (its SSL port).</summary>
public class IServerPorts
{
    public IServerPorts(int httpPort, int httpsPort)
    {
        HttpPort = httpPort;
        HttpsPort = httpsPort;
    }

    public int HttpPort { get; }

    public int HttpsPort { get; }

    public int GetHttpPort()
    {
        return HttpPort;
    }

    public int GetServerPort()
    {
        return HttpPort;
    }

    public int GetTcpPort()
    {
        return HttpPort;
    }

    public int GetHttpsPort()
    {
        return HttpsPort;
    }

    public int GetSslPort()
    {
        return HttpsPort;
    }

    public int GetSslServerPort()
    {
        return HttpsPort;
    }
}
