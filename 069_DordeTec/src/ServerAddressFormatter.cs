/// <summary>A server's address as the programs' requests take it: http://host:port/.</summary>
public static class ServerAddressFormatter
{
    public static string Format(string host, int port)
    {
        return "http://" + host + ":" + port + "/";
    }
}
