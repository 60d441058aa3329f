/*
 * Persistence contract for the common config, per-server config bytes and videowall config, with
 * raw file saves by name and a backup step that takes the incoming config.
 */
using Gardalor;
using Gardalor.ClientServer.Videowall;
using Gardalor.Config;
using System;

internal interface IConfigStore : IService
{
	void SaveVideowallConfig(VideowallConfig videowallConfig);

	void SaveConfigFile(string fileName, byte[] content);

	CommonConfig GetConfig();

	CommonConfig GetConfigFromFile();

	VideowallConfig GetVideowallConfig();

	byte[] GetServerConfigBytes(Guid serverId);

	void MakeBackup(CommonConfig newConfig);
}
