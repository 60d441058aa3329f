using System.Collections.Generic;
using Gardalor.ClientServer;

public static class ServerUrlsSetExtensions
{
    /// <summary>GetServerUrlsList under the name some callers use.</summary>
    public static List<ServerUrls> _wt30KCM8uI8cz4SFSK1YnRDr1dC(this IServerUrlsSet serverUrlsSet)
    {
        return serverUrlsSet.GetServerUrlsList();
    }
}
