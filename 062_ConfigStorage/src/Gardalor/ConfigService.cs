/*
 * Stores a local backup of the common config, plan images and the videowall config, and reads them
 * back on request. MakeBackup writes the config at once, then a background task pulls each plan
 * image and the videowall config over a server connection and stores them through the same file
 * storage. Failures in that task are logged and never reach the caller.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Net.Http;
using Gardalor.Config;
using System.Collections.Generic;
using System.Linq;
using Gardalor.ClientServer.Videowall;
using Gardalor.ConfigProviding;

namespace Gardalor
{
    internal class ConfigService : Gardalor.IService, IConfigStore
    {
        private readonly ConfigFileStorage _fileStorage;
        private readonly ISingleServerConfigProvider _serverConfigProvider;
        private readonly Gardalor.IMcLogger _logger = Loggers.BackupLogger;
        public ConfigService(ISingleServerConfigProvider serverConfigProvider)
        {
            _serverConfigProvider = serverConfigProvider;
            // Storage is bound to the DefaultPaths set and the backup config logger.
            _fileStorage = new ConfigFileStorage(ConfigPathSet.DefaultPaths, Loggers.BackupConfigLogger);
        }
        private void SaveConfig(CommonConfig config)
        {
            // The binding check runs first, so the file is written only after it returns.
            config.CheckChannelBindingsInConfig();
            _fileStorage.WriteConfig(config);
        }
        public void SaveConfigFile(string fileName, byte[] data)
        {
            _fileStorage.SavePlan(fileName, data);
        }
        public void SaveVideowallConfig(VideowallConfig videowallConfig)
        {
            _fileStorage.WriteVideowallConfig(videowallConfig);
        }
        public byte[] GetServerConfigBytes(Guid id)
        {
            return _fileStorage.ReadPlanFile(id);
        }
        public CommonConfig GetConfigFromFile()
        {
            return _fileStorage.ReadConfigFromFile();
        }
        public VideowallConfig GetVideowallConfig()
        {
            return _fileStorage.ReadVideowallConfig();
        }
        public CommonConfig GetConfig()
        {
            // Unlike GetConfigFromFile, this also logs multi-server info for the config before
            // returning it.
            CommonConfig config = _fileStorage.ReadConfig();
            Tracker.LogMultiServerInfo(config);
            return config;
        }
        public void MakeBackup(CommonConfig newConfig)
        {
            _logger.LogInfo($"Keep new backup: {newConfig.Name}, revId = {newConfig.RevId}, channelsCount = {newConfig.ChannelsConfig.SecChannelsCount}," +
                $" serversCount = {newConfig.ServersCount}.");
            // The config is saved before MakeBackup returns, but plans and videowall are stored
            // later by the task, so they can lag behind or be missing.
            SaveConfig(newConfig);
            Task.Run(() =>
            {
                try
                {
                    // The connection is obtained inside the task, so a failure to connect is
                    // caught and logged below as well.
                    var configDataProvider = _serverConfigProvider.StorageProvider.GetServerConnection();
                    UpdatePlansAndVideowall(configDataProvider, newConfig);
                }
                catch (Exception ex)
                {
                    Loggers.LogExceptionInfo(ex, "Error trying to update plans and video walls in backup");
                }
            });
        }

        private void UpdatePlansAndVideowall(IConfigServerConnection configDataProvider, CommonConfig newConfig)
        {
            // A null plan list returns here and also skips the videowall step.
            List<Plan> plans = newConfig.Plans;
            if (plans == null)
            {
                return;
            }
            foreach (Plan plan in plans)
            {
                // Only plans with both ImageId and Id set are fetched; a plan with an ImageId but
                // an empty Id is skipped.
                if (!(plan.ImageId == Guid.Empty) && !(plan.Id == Guid.Empty))
                {
                    try
                    {
                        byte[] planImageBytes = configDataProvider.ReceiveServerConfigBytes(plan.ImageId);
                        if (planImageBytes != null)
                        {
                            // The image is stored under its ImageId in string form.
                            SaveConfigFile(plan.ImageId.ToString(), planImageBytes);
                        }
                    }
                    catch (ConfigStorageException ex)
                    {
                        Loggers.LogExceptionInfo(ex, $"Error while saving the plan while saving the config: {plan.ImageId}.");
                    }
                }
            }
            // One server with videowall disabled is enough to skip it; with three servers and one
            // disabled, nothing is fetched.
            if (newConfig.Servers.Any((SecServer x) => x.LicParams.IsVideoWallDisabled))
            {
                return;
            }
            try
            {
                VideowallConfig videowall = configDataProvider.ReceiveVideowallConfig();
                SaveVideowallConfig(videowall);
            }
            catch (ConfigStorageException ex2)
            {
                Loggers.LogExceptionInfo(ex2, "Error trying to make a backup video wall.");
            }
        }
    }
}
