/*
 * Describes the servers of a possibly multi-server setup: the ids, addresses, ports and URLs of
 * each server, plus the local server's id, host name and public address.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.ClientServer;

public interface IServerRegistry : IService
{
	IEnumerable<Guid> GetServerIds();
	string GetServerAddress(Guid serverId);
	int GetServerPort(Guid serverId);
	Guid GetLocalServerId();
	bool HasServer(string address);
	bool IsMultiServerEnabled();
	string GetLocalHostName();
	string GetPublicAddress();
	ServerUrls GetServerUrls(Guid serverId);
}
