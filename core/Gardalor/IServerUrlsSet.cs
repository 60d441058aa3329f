using System.Collections.Generic;
using Gardalor.ClientServer;

/// <summary>The addresses of the servers the client works with.</summary>
public interface IServerUrlsSet
{
    void AddServerUrls(ServerUrls urls);

    List<ServerUrls> GetServerUrlsList();
}
