using Gardalor.VGC.VideoServer;

/// <summary>The HTTP address of the server's video server: this server, at its start settings' port.</summary>
internal static class VideoServerAddress
{
    public static string GetAddress(this VideoServer videoServer, string host)
    {
        return "http://" + host + ":" + ServerStartSettings.Current.Port;
    }
}
