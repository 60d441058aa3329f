/*
 * Collects distinct server URL sets. When none were added, it falls back to a single set built
 * from the client credentials' entry points.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;

internal class ServerUrlsSet : IService, IServerUrlsSet
{
    private readonly HashSet<ServerUrls> _urlSets;

    public ServerUrlsSet()
    {
        _urlSets = new HashSet<ServerUrls>();
    }

    public void AddServerUrls(ServerUrls urls)
    {
        if (_urlSets.Contains(urls))
        {
            return;
        }

        _urlSets.Add(urls);
    }

    /// <summary>
    /// Returns a fresh list each time, so callers cannot change the stored set through it.
    /// </summary>
    public List<ServerUrls> GetServerUrlsList()
    {
        if (_urlSets.Any())
        {
            return _urlSets.ToList();
        }

        var defaultUrls = new ServerUrls(ClientConfigHolder.GetClientCredentials().GetEntryPoints());
        return new List<ServerUrls> { defaultUrls };
    }
}
