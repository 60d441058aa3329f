/*
 * Write-side contract for the shared configuration: whole-config saves, attaching and detaching
 * systems and servers, deleting or clearing servers, and per-server updates of URL, name, ports,
 * time zone, network, platform, host name, license and config bytes, each keyed by server id.
 */
using Gardalor;
using Gardalor.ClientServer.Videowall;
using Gardalor.Config;
using System;

internal interface IConfigWriter
{
	void SaveServerLicense(LicParams param, Guid serverId);

	/// <summary>
	/// Takes the user performing the attach alongside the config being attached.
	/// </summary>
	void AttachSystemAndSaveConfig(CommonConfig attachableConfig, User executingUser);

	void DeleteServer(Guid serverId);

	void ClearServers();

	void DetachServer(Guid serverId);

	void SaveServerUrl(Guid serverId, string serverUrl);

	void SaveServerName(Guid serverId, string serverName);

	void SaveServerSettings(Guid serverId, IServerPorts serverPorts);

	void UpdateTimeZone(Guid serverId, string timeZoneId);

	/// <summary>
	/// Makes this server the storage: activates it and creates its config from the backup.
	/// </summary>
	void ActivateStorage(Guid serverId);

	void SaveServerNetworkInfo(Guid changedServerId, ServerNetworkInfo serverNetworkInfo);

	void SaveServerPlatformInformation(Guid changedServerId, PlatformInformation platformInformation);

	void SaveConfig(CommonConfig newConfig);

	void SaveServerConfigBytes(byte[] configBytes, Guid serverId);

	void SaveVideowallConfig(VideowallConfig videowallConfig);

	void SaveServerHostName(string hostName, Guid serverId);

	void AttachServer(AuthInfo authInfo, string serverUrl);
}
