using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.Config;

/// <summary>
/// The config storage server's account of the client connections to every server of the system, which
/// the servers keep it told of (MultiServerClientConnectionsService): a user of a group with a limit of
/// client connections may connect no more clients than the limit, on all servers together.
/// </summary>
internal class StorageClientConnectionsService : IService
{
    private readonly IRemoteClientControl _connections = new ClientSessionsStorage();
    private readonly ICommonConfigReader _commonConfigReader;
    private readonly object _sync = new object();

    public StorageClientConnectionsService(ICommonConfigReader commonConfigReader)
    {
        _commonConfigReader = commonConfigReader;
    }

    /// <summary>Adds the connection unless it would pass the user's limit; a client the user already connected passes.</summary>
    public bool TryAddClientConnection(Guid serverId, Guid clientId, string userName)
    {
        UserGroup group = _commonConfigReader.GetCommonConfig().Users.FirstOrDefault(user => user.Name == userName)?.Group;
        lock (_sync)
        {
            List<Guid> clients = _connections.GetClientIdsByUser(userName);
            if (group != null && group.IsLimitOfClientConnectionsPerUserEnabled && !clients.Contains(clientId)
                && clients.Count >= group.LimitOfClientConnectionsPerUser)
            {
                return false;
            }
            _connections.TryAddClientConnection(userName, clientId, serverId);
            return true;
        }
    }

    public void RemoveClientConnections(Guid serverId, List<RemoteConnectionInfo> connections)
    {
        lock (_sync)
        {
            // AddClientConnection takes the client out of the user's connections to the server.
            connections.ForEach(connection => _connections.AddClientConnection(connection.UserName, connection.ClientId, serverId));
        }
    }

    /// <summary>The server's connections become these.</summary>
    public void SetClientConnections(Guid serverId, List<RemoteConnectionInfo> connections)
    {
        lock (_sync)
        {
            _connections.ClearClientConnections(serverId);
            _connections.SetClientConnections(serverId, connections);
        }
    }
}
