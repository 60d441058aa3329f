/*
 * Keeps, for each client session id and user name, a UTC expiry time that every NotifyClient call
 * moves six minutes ahead. The first NotifyClient call starts a background loop that drops expired
 * entries. Every minute the loop collects the expired pairs under _lockObject and removes them. It
 * then raises OutdatedConnectionsRemoved with those pairs after leaving the lock. NotifyClient and
 * the loop reach the map only inside that lock, so they never change it at the same time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.Util.TaskUtility;

internal class ClientSessionWatchdog : IClientNotifier
{
    /// <summary>
    /// One minute in milliseconds is the pause between pruning passes, so an entry can outlive its
    /// expiry by up to about this long.
    /// </summary>
    private const int _ciDeleteOutdatedClientSessionsInterval = 1 * 60 * 1000;
    /// <summary>
    /// Six minutes in milliseconds: a pair that is not notified again within this time is removed
    /// on a later pass.
    /// </summary>
    private const int _ciClientSessionLifetime = 6 * 60 * 1000;
    
    private readonly object _lockObject = new object();

    /// <summary>
    /// The outer key is the client session id and the inner key is the user name. Inner
    /// dictionaries stay in place even after all their users expire.
    /// </summary>
    private readonly Dictionary<Guid, Dictionary<string, DateTime>> _clientIdToUserNameToSessionExpirationTimeMap = new Dictionary<Guid, Dictionary<string, DateTime>>();

    /// <summary>
    /// This is read and set only under _lockObject, so concurrent first calls launch just one
    /// inspection loop.
    /// </summary>
    private bool _hasStarted = false;

    public event Action<List<RemoteConnectionInfo>> OutdatedConnectionsRemoved;

    private async Task _ExecuteInspections()
    {
        // The loop has no exit, and an exception in one pass is logged and does not stop later
        // passes.
        while (true)
        {
            await Task.Delay(_ciDeleteOutdatedClientSessionsInterval);

            try
            {
                var outdatedSessions = new List<RemoteConnectionInfo>();

                lock (_lockObject)
                {
                    foreach (var clientIdToUserNames in _clientIdToUserNameToSessionExpirationTimeMap)
                    {
                        var clientId = clientIdToUserNames.Key;
                        var userNameToSessionExpirationTimeMap = clientIdToUserNames.Value;

                        // For example, an expiry of 10:00:00 checked at 10:00:30 UTC is selected,
                        // while one renewed to 10:06:00 is kept.
                        var outdatedUserNamesForClient = userNameToSessionExpirationTimeMap
                            .Where(userNameExpirationTime => userNameExpirationTime.Value < DateTime.UtcNow).Select(
                                userNameExpirationTime => new RemoteConnectionInfo(clientId,
                                    userNameExpirationTime.Key)).ToList();
                        
                        outdatedSessions.AddRange(outdatedUserNamesForClient);
                    }
                    
                    // This continue leaves the lock and goes on to the next delay, so an empty
                    // pass raises no event.
                    if (0 == outdatedSessions.Count)
                        continue;

                    // Removal waits until the enumeration above has finished, because changing a
                    // Dictionary while enumerating it throws.
                    foreach (var outdatedSession in outdatedSessions)
                        _clientIdToUserNameToSessionExpirationTimeMap[outdatedSession.ClientId].Remove(outdatedSession.UserName);
                }

                // The event is raised after the lock is released, so handlers do not run while
                // holding it.
                OutdatedConnectionsRemoved?.Invoke(outdatedSessions);
            }
            catch (Exception ex)
            {
                LoggerFactory.LogException(ex, "Error deleting outdated client connections");
            }
        }
    }

    public void NotifyClient(Guid clientSessionId, string userName)
    {
        lock (_lockObject)
        {
            if (!_hasStarted)
            {
                _hasStarted = true;
                TaskLauncher.LaunchTask(_ExecuteInspections, "Exception during task execution");
            }
            
            if (!_clientIdToUserNameToSessionExpirationTimeMap.ContainsKey(clientSessionId))
                _clientIdToUserNameToSessionExpirationTimeMap[clientSessionId] = new Dictionary<string, DateTime>();
            
            // Notifying an existing pair again overwrites its expiry, so regular calls keep it
            // alive indefinitely.
            _clientIdToUserNameToSessionExpirationTimeMap[clientSessionId][userName] = DateTime.UtcNow.AddMilliseconds(_ciClientSessionLifetime); 
        }
    }
}
