/*
 * Records which client ids each user is connected with on each server, as user name to server id
 * to a set of client ids. All reads and writes take one lock. TryAddClientConnection and
 * SetClientConnections add entries, and AddClientConnection takes one out again. The getters build
 * new lists under the lock, so callers get copies rather than the internal sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.ClientServer.RemoteClientControl;

internal class ClientSessionsStorage : IRemoteClientControl
{
    /// <summary>
    /// Levels are created on demand, and the HashSet keeps a client id at most once for each user
    /// and server pair.
    /// </summary>
    private readonly Dictionary<string, Dictionary<Guid, HashSet<Guid>>> _userNameToClientToServersMap = new Dictionary<string, Dictionary<Guid, HashSet<Guid>>>();
    private readonly object _lockObject = new object();

    /// <summary>
    /// This merges the user's sets from every server. Distinct keeps a client that appears on two
    /// servers only once, and an unknown user gives an empty list.
    /// </summary>
    public List<Guid> GetClientIdsByUser(string userName)
    {
        lock (_lockObject)
        {
            if (!_userNameToClientToServersMap.ContainsKey(userName))
                return new List<Guid>();

            return _userNameToClientToServersMap[userName]
                .Select(serverClientConnections => serverClientConnections.Value)
                .SelectMany(clientId => clientId).Distinct().ToList();
        }
    }

    /// <summary>
    /// This walks every user that has an entry for serverId. For example, user "a" mapped to {s1:
    /// {c1, c2}} gives (c1, "a") and (c2, "a") for s1 and nothing for other servers.
    /// </summary>
    public List<RemoteConnectionInfo> GetClientConnections(Guid serverId)
    {
        lock (_lockObject)
        {
            var clients = new List<RemoteConnectionInfo>();

            foreach (var userClients in _userNameToClientToServersMap)
            {
                var userName = userClients.Key;

                if (!userClients.Value.ContainsKey(serverId))
                    continue;

                var clientsByUserName = userClients.Value[serverId].Select(clientId => new RemoteConnectionInfo(clientId, userName));
                clients.AddRange(clientsByUserName);
            }

            return clients;
        }
    }

    /// <summary>
    /// Missing levels are created first. The result is HashSet.Add's result, which is false when
    /// the client was already recorded for this user and server.
    /// </summary>
    public bool TryAddClientConnection(string userName, Guid clientId, Guid serverId)
    {
        lock (_lockObject)
        {
            if (!_userNameToClientToServersMap.ContainsKey(userName))
                _userNameToClientToServersMap[userName] = new Dictionary<Guid, HashSet<Guid>>();

            if (!_userNameToClientToServersMap[userName].ContainsKey(serverId))
                _userNameToClientToServersMap[userName][serverId] = new HashSet<Guid>();

            return _userNameToClientToServersMap[userName][serverId].Add(clientId);
        }
    }

    /// <summary>
    /// This removes clientId from the user's set for serverId. It then deletes the server entry and
    /// the user entry once they are empty. An unknown user or server leaves the map unchanged.
    /// </summary>
    public void AddClientConnection(string userName, Guid clientId, Guid serverId)
    {
        lock (_lockObject)
        {
            if (!_userNameToClientToServersMap.ContainsKey(userName))
                return;

            if (!_userNameToClientToServersMap[userName].ContainsKey(serverId))
                return;

            _userNameToClientToServersMap[userName][serverId].Remove(clientId);

            if(_userNameToClientToServersMap[userName][serverId].Count == 0)
                _userNameToClientToServersMap[userName].Remove(serverId);

            if(_userNameToClientToServersMap[userName].Count == 0)
                _userNameToClientToServersMap.Remove(userName);
        }
    }

    public void RemoveClientConnections(List<string> userNames, Guid clientId)
    {
        lock (_lockObject)
        {
            foreach (var userName in userNames)
            {
                if (!_userNameToClientToServersMap.ContainsKey(userName))
                    continue;

                if(!_userNameToClientToServersMap[userName].ContainsKey(clientId))
                    continue;
                
                _userNameToClientToServersMap[userName].Remove(clientId);

                if(_userNameToClientToServersMap[userName].Count == 0)
                    _userNameToClientToServersMap.Remove(userName);
            }
        }
    }

    public void ClearClientConnections(Guid clientId)
    {
        lock (_lockObject)
        {
            foreach (var clientToServerConnections in _userNameToClientToServersMap.Values)
            {
                clientToServerConnections.Remove(clientId);
            }
        }
    }

    public void SetClientConnections(Guid serverId, IEnumerable<RemoteConnectionInfo> clients)
    {
        lock (_lockObject)
        {
            // Replaces the entries for this server with clients. Reentering the lock
            // from the same thread is allowed by Monitor.
            foreach (var serverConnections in _userNameToClientToServersMap.Values)
                serverConnections.Remove(serverId);

            // The boolean results are ignored, so duplicate pairs in clients end up as one entry.
            // Users left with an empty server map by the loop above stay in the map.
            foreach (var client in clients)
                TryAddClientConnection(client.UserName, client.ClientId, serverId);
        }
    }
}
