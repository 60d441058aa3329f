/*
 * Declares the contracts for tracking client connections per user and per server. There is a
 * synchronous control store keyed by user name and server id, a service that takes a User object
 * instead of a name, an async registry, and a notifier that sends a text message to one client id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.Config;

internal interface IRemoteClientControl {
    List<Guid> GetClientIdsByUser(string userName);
    List<RemoteConnectionInfo> GetClientConnections(Guid serverId);
    /// <summary>
    /// Reports success as a bool, while AddClientConnection returns nothing, so callers that must
    /// react to a refused add need this form.
    /// </summary>
    bool TryAddClientConnection(string userName, Guid clientId, Guid serverId);
    void AddClientConnection(string userName, Guid clientId, Guid serverId);
    void RemoveClientConnections(List<string> connectionIds, Guid serverId);
    void SetClientConnections(Guid serverId, IEnumerable<RemoteConnectionInfo> connections);
    void ClearClientConnections(Guid serverId);
}

internal interface IClientConnectionService : IService {
    void RemoveClientConnections(Guid serverId);
    void RemoveClientConnections(List<RemoteConnectionInfo> connections, Guid serverId);
    bool TryAddClientConnection(User user, Guid clientId, Guid serverId);
    void SetClientConnections(Guid serverId, List<RemoteConnectionInfo> connections);
}

internal interface IConnectionRegistry : IService {
    Task<bool> TryAddClientConnectionAsync(Guid serverId, Guid clientId, User user);
    Task SetClientConnectionsAsync(Guid serverId, List<RemoteConnectionInfo> connections);
}

internal interface IClientNotifier {
    void NotifyClient(Guid clientId, string message);
}
