/*
 * Per-connection contract for exchanging configuration with a server: the Save and Send methods
 * push one server's license, ports, URL, host name, platform data or config bytes, keyed by server
 * id, while the Receive methods return the same kinds of data that IConfigProvider's getters
 * return.
 */
using Gardalor.ClientServer;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.Videowall;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using ConfigStorage.Common;
using System;

public interface IConfigServerConnection
{
	void SaveServerLicense(LicParams param, Guid serverId);

	void DeleteServer(Guid serverId);

	void SaveServerSettings(Guid serverId, IServerPorts serverPorts);

	void SaveServerUrl(Guid serverId, string serverUrl);

	void SendServerPlatformInformation(Guid changedServerId, PlatformInformation platformInformation);

	void SendServerConfigBytes(byte[] configBytes, Guid serverId);

	CommonConfig ReceiveConfig();

	StorageStatus ReceiveStorageStatus();

	byte[] ReceiveServerConfigBytes(Guid serverId);

	CommonConfigInfo ReceiveStorageCommonConfigInfo();

	VideowallConfig ReceiveVideowallConfig();

	ServerAttachmentStatus ReceiveServerAttachmentStatus(Guid serverId);

	DateTimeLabel ReceiveLastUpdateTimeLabel();

	void SaveServerHostName(string hostName, Guid serverId);

	byte[] ReceiveConfigBytes();

	SystemRemoteClientsInfo ReceiveRemoteClientsInfo();
}
