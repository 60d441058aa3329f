/*
 * Persists the storage's data as files. The common config, the video wall config and the storage
 * status each go through their own CycledFileKeeper, while plans are kept as raw byte files in the
 * plans folder ThirdPath. Reads of the common config throw ConfigStorageException on failure,
 * whereas status and video wall reads fall back to NonActive and null. Writing the common config
 * also starts a background task that logs a summary of servers, channel bindings and users.
 */
using Gardalor;
using Gardalor.ClientServer.Videowall;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

internal class ConfigFileStorage
{
	public ConfigFileStorage(ConfigPathSet paths, IMcLogger logger)
	{
		this._paths = paths;
		this._logger = logger;
		// The common config file sits under FirstPath, the folder DeleteAllStorage removes; the
		// video wall and status files use their own paths as given.
		this._commonConfigKeeper = new CycledFileKeeper<CommonConfig>(Path.Combine(paths.FirstPath, paths.SecondPath), logger, true, false);
		this._videowallConfigKeeper = new CycledFileKeeper<VideowallConfig>(paths.FifthPath, this._logger, true, false);
		this._storageStatusKeeper = new CycledFileKeeper<StorageStatus>(paths.FourthPath, this._logger, true, false);
	}

	/// <summary>
	/// Goes through TryGetDataFromFile, unlike ReadConfig, which uses TryGetData; both log and
	/// throw ConfigStorageException when nothing is obtained.
	/// </summary>
	public CommonConfig ReadConfigFromFile()
	{
		CommonConfig result;
		if (this._commonConfigKeeper.TryGetDataFromFile(out result))
		{
			return result;
		}
		string message = "fail read config from file";
		this._logger.LogInfo(message);
		throw new ConfigStorageException(message);
	}

	/// <summary>
	/// Any exception from updating the cache is logged and rethrown wrapped in
	/// ConfigStorageException, with the original kept as inner exception.
	/// </summary>
	public void RefreshConfigCache()
	{
		try
		{
			this._commonConfigKeeper.UpdateCacheFromFile();
		}
		catch (Exception ex)
		{
			string message = "fail update cache from file";
			this._logger.LogException(ex, message);
			throw new ConfigStorageException(message, ex);
		}
	}

	public CommonConfig ReadConfig()
	{
		CommonConfig result;
		if (this._commonConfigKeeper.TryGetData(out result))
		{
			return result;
		}
		string message = "fail get config";
		this._logger.LogInfo(message);
		throw new ConfigStorageException(message);
	}

	public byte[] ReadPlanFile(Guid planId)
	{
		string planPath = Path.Combine(this._paths.ThirdPath, planId.ToString());
		// A missing plan yields null rather than an exception.
		if (!FileHelper.FileExists(planPath))
		{
			return null;
		}
		return FileHelper.ReadAllBytes(planPath);
	}

	public StorageStatus ReadStorageStatus()
	{
		StorageStatus result;
		if (this._storageStatusKeeper.TryGetData(out result))
		{
			return result;
		}
		return StorageStatus.NonActive;
	}

	public VideowallConfig ReadVideowallConfig()
	{
		VideowallConfig result;
		if (this._videowallConfigKeeper.TryGetData(out result))
		{
			return result;
		}
		this._logger.LogInfo("Error receiving video wall configuration");
		return null;
	}

	/// <summary>
	/// Returns, in input order, those ids whose plan file is absent from ThirdPath; ids that
	/// already have a file are dropped.
	/// </summary>
	public List<Guid> GetExistingPlanIds(List<Guid> planIds)
	{
		return (from g in (from planId in planIds
		select new
		{
			planId = planId,
			cupPlanPath = Path.Combine(this._paths.ThirdPath, planId.ToString())
		}).Where(b => !FileHelper.FileExists(b.cupPlanPath))
		select g.planId).ToList<Guid>();
	}

	public void WriteVideowallConfig(VideowallConfig videowallConfig)
	{
		this._logger.LogInfo(string.Format("Keep the configuration of video walls.VideoWallConfig.videowallGridType: {0}.", videowallConfig.VideowallGridType));
		this._videowallConfigKeeper.TrySaveData(videowallConfig);
	}

	public void SavePlan(string name, byte[] data)
	{
		this._logger.LogInfo("Save the plan.name: " + name + ".");
		string planPath = Path.Combine(this._paths.ThirdPath, name);
		// The name is combined with ThirdPath and rejected unless the resolved path stays inside
		// that folder, so names with ".." segments or absolute paths cannot write elsewhere.
		if (!ConfigFileStorage.IsInsideFolder(this._paths.ThirdPath, planPath))
		{
			throw new ArgumentException("Plan name must refer to a file inside the plans folder.", "name");
		}
		FileHelper.WriteAllBytes(planPath, data);
	}

	/// <summary>
	/// Resolves both paths to full form and checks, ignoring case, that the path starts with the
	/// folder plus a trailing separator; an empty folder means the current directory. The separator
	/// matters: for folder C:\plans, the path C:\plans2\a does not start with C:\plans\ and is
	/// rejected.
	/// </summary>
	private static bool IsInsideFolder(string folder, string path)
	{
		string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
		if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
		{
			root += Path.DirectorySeparatorChar;
		}
		return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
	}

	public void WriteConfig(CommonConfig commonConfig)
	{
		// The summary is logged on a thread-pool task that is not awaited, so saving does not wait
		// for it; LogMultiServerConfig catches its own exceptions.
		Task.Run(delegate()
		{
			this.LogMultiServerConfig(commonConfig);
		});
		this._commonConfigKeeper.TrySaveData(commonConfig);
	}

	private void LogMultiServerConfig(CommonConfig config)
	{
		try
		{
			if (config == null)
			{
				return;
			}
			string logText = "save full config at drive and cache: " + string.Format("\n\trevId: {0}, id: {1}, name: {2}", config.RevId, config.Id, config.Name);
			logText += "\nSERVERS:";
			// One line per server with its id, port, URL, name, and the replication and
			// fast-reservation flags.
			foreach (SecServer secServer in config.Servers)
			{
				SecServer server = config.GetServer(secServer.Id);
				logText = logText + string.Format("\n\tid: {0}, port: {1}, serverUrl: {2}, name: {3} ", new object[]
				{
					secServer.Id,
					server.Port,
					server.GetServerUrl(),
					server.Name
				}) + string.Format("isReplicationServer: {0}, useFastReserving: {1}", server.IsReplicationServer, server.UseFastReservation);
			}
			logText += "\nCHANNEL_BINDINGS:";
			foreach (KeyValuePair<Guid, ChannelBindings> keyValuePair in config.ChannelsBindings)
			{
				SecChannel channel = config.ChannelsConfig.GetChannel(keyValuePair.Key);
				SecServer mainServer = config.GetServer(keyValuePair.Value.ServerId);
				SecServer reservedServer = config.GetServer(keyValuePair.Value.ReservedServerId);
				SecServer replicationServer = config.GetServer(keyValuePair.Value.ReplicationServerId);
				SecServer analyticsServer = config.GetServer(keyValuePair.Value.VideoAnalyticsServerId);
				logText = logText + string.Format("\n\tchannelId: {0}({1}), ", keyValuePair.Key, channel.Name) + string.Format("serverId: {0}({1})", keyValuePair.Value.ServerId, (mainServer != null) ? mainServer.Name : null);
				// Reserved, replication and analytics servers are appended only when GetServer
				// finds them; the main server is always written, with an empty name when not
				// found.
				if (reservedServer != null)
				{
					logText += string.Format(", reservedServerId: {0}({1})", keyValuePair.Value.ReservedServerId, reservedServer.Name);
				}
				if (replicationServer != null)
				{
					logText += string.Format(", replicationServerId: {0}({1})", keyValuePair.Value.ReplicationServerId, replicationServer.Name);
				}
				if (analyticsServer != null)
				{
					logText += string.Format(", videoAnalyticsServerId: {0}({1})", keyValuePair.Value.VideoAnalyticsServerId, analyticsServer.Name);
				}
			}
			logText += "\nUSERS:";
			foreach (User user in config.Users)
			{
				bool canConfigure = user.Group.CanConfigure;
				logText += string.Format("\n\tname: {0}, canConfigure: {1}", user.Name, canConfigure);
			}
			this._logger.LogInfo(logText);
		}
		catch (Exception ex)
		{
			LoggerFactory.LogExceptionInfo(ex, "Error trying to log in a multi-server configuration.");
		}
	}

	public void WriteStorageStatus(StorageStatus storageStatus)
	{
		this._logger.LogInfo(string.Format("Save the status of the repository.Isactive: {0}", storageStatus.IsActive));
		this._storageStatusKeeper.TrySaveData(storageStatus);
	}

	public void DeleteAllStorage()
	{
		this._logger.LogInfo("We delete all the storage along the way: " + this._paths.FirstPath + ".");
		// The keepers are cleared first, then the FirstPath directory is removed together with its
		// files, including the common config file kept there.
		this._videowallConfigKeeper.Clear();
		this._commonConfigKeeper.Clear();
		this._storageStatusKeeper.Clear();
		DirectoryHelper.TryDeleteDirectoryWithFiles(this._paths.FirstPath);
	}

	private readonly CycledFileKeeper<CommonConfig> _commonConfigKeeper;

	private readonly CycledFileKeeper<VideowallConfig> _videowallConfigKeeper;

	private readonly CycledFileKeeper<StorageStatus> _storageStatusKeeper;

	private readonly ConfigPathSet _paths;

	private readonly IMcLogger _logger;
}
