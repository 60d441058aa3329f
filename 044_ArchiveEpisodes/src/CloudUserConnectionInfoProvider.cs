using System;
using Gardalor.ClientServer;

/// <summary>
/// Where a cloud user reaches the servers: a server's proxy URLs when it is joined through the cloud,
/// else its own.
/// </summary>
public class CloudUserConnectionInfoProvider
{
    public ServerUrls GetServerUrls(Guid serverId, ServerUrls ownUrls)
    {
        return ArchiveConnection.IsProxyEnabled() ? ArchiveConnection.GetProxyAvailableServerUrls(serverId) ?? ownUrls : ownUrls;
    }
}
