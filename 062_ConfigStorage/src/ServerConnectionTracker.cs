/*
 * Maps each server id to its last recorded connection time; all four methods lock one private
 * object, and snapshots are stamped with the current UTC time.
 */
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using System;
using System.Collections.Generic;

internal class ServerConnectionTracker
{
	private readonly object _syncRoot = new object();

	private readonly Dictionary<Guid, DateTime> _connectionTimes = new Dictionary<Guid, DateTime>();

	public TimedServersConnectionsInfo CreateTimedServersConnectionsInfo()
	{
		lock (_syncRoot)
		{
			return new TimedServersConnectionsInfo(_connectionTimes, DateTime.UtcNow);
		}
	}

	public void SetServerConnectionTime(Guid serverId, DateTime connectionTime)
	{
		lock (_syncRoot)
		{
			// Inserts or overwrites, so repeated calls keep only the latest time.
			_connectionTimes[serverId] = connectionTime;
		}
	}

	public void RemoveServer(Guid serverId)
	{
		lock (_syncRoot)
		{
			_connectionTimes.Remove(serverId);
		}
	}

	public void ClearAll()
	{
		lock (_syncRoot)
		{
			_connectionTimes.Clear();
		}
	}
}
