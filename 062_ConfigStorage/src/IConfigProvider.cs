/*
 * Read-side contract for the shared configuration: callers fetch the whole config as an object or
 * as bytes, per-server config bytes, storage, attachment and connection status, videowall and
 * remote-client data, and the last update label.
 */
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.Videowall;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using ConfigStorage.Common;
using System;
using System.Collections.Generic;

internal interface IConfigProvider
{
	CommonConfig GetConfig();

	TimedServersConnectionsInfo GetTimedServersConnectionsInfo();

	StorageStatus GetStorageStatus();

	byte[] GetServerConfigBytes(Guid serverId);

	List<Guid> FilterServerIds(List<Guid> serverIds);

	CommonConfigInfo GetCommonConfigInfo();

	VideowallConfig GetVideowallConfig();

	ServerAttachmentStatus GetServerAttachmentStatus(Guid serverId);

	DateTimeLabel GetLastUpdateTimeLabel();

	SystemRemoteClientsInfo GetRemoteClientsInfo();

	byte[] GetConfigBytes();

	/// <summary>
	/// Unlike the other getters, this one takes the caller's credentials.
	/// </summary>
	CommonConfig GetConfigForConfigure(AuthInfo authInfo);
}
