/*
 * Tracks which users are connected from which client ids and keeps two views in step: a session
 * storage object used for client-id lookups and disconnects, and a dictionary of connection
 * details keyed by client id. AddOrUpdateClientConnection registers the session, notifies the
 * watchdog and then adds or refreshes the detail entries under _connectionsLock. When the watchdog
 * reports outdated connections, their entries are dropped from the dictionary and re-added to
 * session storage, and then ConnectionsChanged is raised. Authorization events are emitted only
 * for Client and WebClient types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.RealTimeFrameProviding;

using Localization;

class ClientConnectionRegistry : IService, IClientConnectionRegistry
{
    private readonly ISingleServerConfigReader _singleServerConfigReader;
    private readonly IRemoteClientControl _sessionInterface;
    private readonly ClientSessionWatchdog _connectionsProvider;
    private readonly CoreEventsDistributor _eventsDistributor;
    /// <summary>
    /// Maps a client id to at most one entry per user name on that client; reads and writes go
    /// through _connectionsLock, and the outdated-connection handler removes a key once its list is
    /// empty.
    /// </summary>
    private readonly Dictionary<Guid, List<RemoteConnectionInfo>> _connectionsBeforeCloudRecconecting = new Dictionary<Guid, List<RemoteConnectionInfo>>();
    private readonly object _connectionsLock = new object();

    public event Action<List<RemoteConnectionInfo>> ConnectionsChanged;

    /// <summary>
    /// Session storage and the watchdog are created here rather than passed in, and the removal
    /// handler is attached before any connection can be added.
    /// </summary>
    public ClientConnectionRegistry(ISingleServerConfigReader singleServerConfigReader, CoreEventsDistributor eventsDistributor)
    {
        _singleServerConfigReader = singleServerConfigReader;
        _sessionInterface = new ClientSessionsStorage();
        _connectionsProvider = new ClientSessionWatchdog();
        _eventsDistributor = eventsDistributor;
        _connectionsProvider.OutdatedConnectionsRemoved += OnConnectionsBeforeCloudRecconectingUpdated;
    }

    public List<Guid> GetClientIdsForUser(string userName)
    {
        return _sessionInterface.GetClientIdsByUser(userName);
    }

    public void AddOrUpdateClientConnection(ClientConnectionData clientData, User user)
    {
        var serverId = _singleServerConfigReader.TryGetServerId();

        var clientId = clientData.ClientID;
        var userName = user.Name;

        // An authorization event is logged here only when TryAddClientConnection returns true.
        if (_sessionInterface.TryAddClientConnection(userName, clientId, serverId))
            LogAuthorizationEvent(clientData, user.Id);
        _sessionInterface.TryAddClientConnection(userName, clientId, serverId);

        // The watchdog is notified on every call, whether the connection is new or repeated.
        _connectionsProvider.NotifyClient(clientId, userName);

        AddOrUpdateConnectionsInfoIfNeed(clientData, clientId, user);
    }

    public void SetClientAddress(Guid client, string user)
    {
        _connectionsProvider.NotifyClient(client, user);
    }

    public List<RemoteConnectionInfo> GetAllConnections()
    {
        // The result is a new flat list, but its RemoteConnectionInfo objects are the same ones
        // held in the dictionary.
        lock (_connectionsLock)
            return _connectionsBeforeCloudRecconecting.SelectMany(kvp => kvp.Value)
                .ToList();
    }

    public List<RemoteConnectionInfo> GetOrderedAndSnapshotedClientConnections()
    {
        // Sorting runs on the copy after the lock is released; for example (bob, 2), (amy, 9),
        // (amy, 1) come out as amy/1, amy/9, bob/2.
        return GetAllConnections().OrderBy(c => c.UserName).ThenBy(c => c.ClientId).ToList();
    }

    public void DisconnectUsers(List<string> userNames)
    {
        var serverId = _singleServerConfigReader.TryGetServerId();

        // Only session storage is changed; the connection details dictionary keeps its entries for
        // these users.
        _sessionInterface.RemoveClientConnections(userNames, serverId);
    }

    /// <summary>
    /// The whole body runs under the lock because the three helpers it calls read and replace
    /// dictionary lists without locking themselves.
    /// </summary>
    private void AddOrUpdateConnectionsInfoIfNeed(ClientConnectionData clientData, Guid clientId, User user)
    {
        var userName = user.Name;
        lock (_connectionsLock)
        {
            if (!_connectionsBeforeCloudRecconecting.ContainsKey(clientId))
                _connectionsBeforeCloudRecconecting[clientId] = new List<RemoteConnectionInfo>();

            // All is true on an empty list, so a client id seen for the first time always gets an
            // entry, and a user already listed for this client is not added twice.
            if (_connectionsBeforeCloudRecconecting[clientId].All(c => c.UserName != userName))
            {
                var newConnectionInfo = new RemoteConnectionInfo(clientData.ClientIpAddress, clientId, userName, clientData.Type)
                {
                    DisplayName = user.DisplayName
                };

                _connectionsBeforeCloudRecconecting[clientId].Add(newConnectionInfo);
            }

            // By this point the list holds at least one entry, so both checks compare against its
            // first entry instead of taking their empty-list branch.
            var usernameChanged = IsUsernameChanged(clientId, clientData);
            // True only when the first stored entry is Cloudless and the incoming type is not; for
            // example stored Cloudless with incoming WebClient rebuilds the entries and logs an
            // authorization event.
            var clientChanged = CheckDisconected(clientId, clientData);

            if (usernameChanged || clientChanged)
                UpdateConnectionInfo(clientId, clientData);

            if (clientChanged)
                LogAuthorizationEvent(clientData, user.Id);
        }
    }

    /// <summary>
    /// Handles the watchdog's OutdatedConnectionsRemoved event; reported entries whose client id or
    /// user name is not found are skipped.
    /// </summary>
    private void OnConnectionsBeforeCloudRecconectingUpdated(List<RemoteConnectionInfo> remoteConnectionInfos)
    {
        var serverId = _singleServerConfigReader.TryGetServerId();

        lock (_connectionsLock)
        {
            foreach (var connectionInfo in remoteConnectionInfos)
            {
                var clientId = connectionInfo.ClientId;

                if (!_connectionsBeforeCloudRecconecting.ContainsKey(clientId))
                    continue;

                var userName = connectionInfo.UserName;

                var connection = _connectionsBeforeCloudRecconecting[clientId].FirstOrDefault(c => c.UserName == userName);

                if (connection == null)
                    continue;

                _connectionsBeforeCloudRecconecting[clientId].Remove(connection);
                // The entry leaves the dictionary and is registered in session storage with the
                // current server id.
                _sessionInterface.AddClientConnection(userName, clientId, serverId);

                // Removing emptied keys means GetAllConnections and the helpers only see client
                // ids that have at least one entry.
                if (_connectionsBeforeCloudRecconecting[clientId].Count == 0)
                    _connectionsBeforeCloudRecconecting.Remove(clientId);
            }
        }

        // Raised after the lock is released, with the list exactly as the watchdog reported it,
        // even when none of its entries matched.
        ConnectionsChanged?.Invoke(remoteConnectionInfos);
    }

    /// <summary>
    /// The caller must hold _connectionsLock. The list is replaced rather than edited, so lists
    /// already returned by GetAllConnections keep the old objects.
    /// </summary>
    private void UpdateConnectionInfo(Guid clientId, ClientConnectionData clientData)
    {
        if (!_connectionsBeforeCloudRecconecting.ContainsKey(clientId) || !_connectionsBeforeCloudRecconecting[clientId].Any())
            return;

        var connections = _connectionsBeforeCloudRecconecting[clientId];
        // Addresses stored here include the port through AddressFormatter, while entries created
        // in AddOrUpdateConnectionsInfoIfNeed use the bare ClientIpAddress.
        var ipAddress = AddressFormatter.FormatAddress(clientData.ClientIpAddress, clientData.ClientPort);
        var clientType = clientData.Type;

        // Every entry is rebuilt with the new address and type; DisplayName is carried over to
        // the rebuilt entries.
        var connectionsWithUpdatedClientData = connections.Select(c => new RemoteConnectionInfo(ipAddress, clientId, c.UserName, clientType) { DisplayName = c.DisplayName }).ToList();

        _connectionsBeforeCloudRecconecting[clientId] = connectionsWithUpdatedClientData;
    }

    private bool IsUsernameChanged(Guid clientId, ClientConnectionData clientData)
    {
        // A missing or empty list counts as changed.
        if (!_connectionsBeforeCloudRecconecting.ContainsKey(clientId) || !_connectionsBeforeCloudRecconecting[clientId].Any())
            return true;

        var connection = _connectionsBeforeCloudRecconecting[clientId].First();
        var clientIpAddress = AddressFormatter.FormatAddress(clientData.ClientIpAddress, clientData.ClientPort);
        var isSameClientType = connection.ClientType == clientData.Type;
        var isSameIpAddress = !connection.IpAddress.Equals(clientIpAddress);

        return isSameClientType && isSameIpAddress;
    }

    private bool CheckDisconected(Guid clientId, ClientConnectionData clientData)
    {
        if (!_connectionsBeforeCloudRecconecting.ContainsKey(clientId) || !_connectionsBeforeCloudRecconecting[clientId].Any())
            return true;

        return _connectionsBeforeCloudRecconecting[clientId].First().ClientType == ClientType.Cloudless && 
            (clientData.Type != ClientType.Cloudless);
    }

    private void LogAuthorizationEvent(ClientConnectionData clientData, Guid userId)
    {
        // Every client type other than Client and WebClient returns without logging.
        if (clientData.Type != ClientType.Client && clientData.Type != ClientType.WebClient)
            return;
        // The initiator carries the user id, the raw client IP and the localized name of the
        // client type; the remaining slots are empty strings or zero.
        var userInitiator = new UserInitiator(userId, clientData.ClientIpAddress, string.Empty, 0, string.Empty, clientData.Type.GetLocalizedDescription());
        var authorizationEvent = new AuthorizationEvent();
        var coreEvent = CoreEvent.CreateSystemEvent(authorizationEvent, userInitiator);
        _eventsDistributor.DistributeCoreEvent(coreEvent);
    }
}
