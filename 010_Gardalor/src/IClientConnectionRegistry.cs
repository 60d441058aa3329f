using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.Config;

/// <summary>
/// The users of the client programs connected to this server.
/// </summary>
internal interface IClientConnectionRegistry
{
    event Action<List<RemoteConnectionInfo>> ConnectionsChanged;

    List<Guid> GetClientIdsForUser(string userName);

    void AddOrUpdateClientConnection(ClientConnectionData clientData, User user);

    void SetClientAddress(Guid client, string user);

    List<RemoteConnectionInfo> GetAllConnections();

    /// <summary>A copy of the connections, by user name, then client id.</summary>
    List<RemoteConnectionInfo> GetOrderedAndSnapshotedClientConnections();

    void DisconnectUsers(List<string> userNames);
}
