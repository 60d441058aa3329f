/*
 * Builds one combined configuration from several server configurations and merges that cloud
 * configuration into a peer's configuration. MergeCloudConfigs picks the config with the lowest Id
 * as the base, clones it, and folds each remaining config into the clone. Each config is folded in
 * through the private Merge helpers for servers, cameras, rights, maps, plans and GIS data.
 * MergePeerWithCloudConfig wraps the cloud cameras in a folder, adds them to the peer, and strips
 * overlapping analytic modules from peer cameras, reporting this as warnings. Both public paths
 * register each server's URLs in ServerUrlAppender's cache and reset proxy status through the
 * shared ServerUrlRegistry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.CloudIntegration.Common;
using Gardalor.CloudIntegration.DataTransferObjects;
using Gardalor.Config;
using Gardalor.Gis;
using Gardalor.Util;

internal class CloudConfigMerger : IService, ConfigMerger
{
    /// <summary>
    /// Shared by every MergeUserRights call, so rights accumulate into the first user's group
    /// across all attached configs.
    /// </summary>
    private readonly RightsMerger _rightsManager;
    private readonly ServerUrlRegistry _server;

    public CloudConfigMerger(ServerUrlRegistry p)
    {
        _server = p;
        _rightsManager = new RightsMerger();
    }
    #region ConfigMerger

    /// <summary>
    /// Sorts the caller's list in place, so the caller sees the new order. An empty list makes
    /// First throw. The base is cloned, so the base config's objects are not edited; attached
    /// configs can be, for example by plan renaming.
    /// </summary>
    public CommonConfig MergeCloudConfigs(List<Tuple<ServerUrls, CommonConfig>> cloudServersAndConfigs,
        string cloudUserName)
    {
        // sort by config id -> merge in same order
        cloudServersAndConfigs.Sort(
            delegate(Tuple<ServerUrls, CommonConfig> left, Tuple<ServerUrls, CommonConfig> right)
            {
                return left.Item2.Id.CompareTo(right.Item2.Id);
            });

        var mainConfig = cloudServersAndConfigs.First().Item2;
        var cloud = mainConfig.Clone();
        var mainUrls = cloudServersAndConfigs.First().Item1;
        _server.ResetProxyStatus(mainUrls);
        foreach (var secServer in mainConfig.Servers)
        {
            ServerUrlAppender.AddServerUrlsToCache(mainUrls, secServer.Id);
        }
       
        // Both sequences come from the same sorted list, so Zip later pairs each attached config
        // with its own URLs.
        var attachableConfigs = cloudServersAndConfigs.Skip(1).Select(tuple => tuple.Item2);
        var otherProxyServersUrls = cloudServersAndConfigs.Skip(1).Select(tuple => tuple.Item1);
        MergeConfigsInMainConfig(cloud, attachableConfigs, otherProxyServersUrls, cloudUserName);
        return cloud;
    }

    /// <summary>
    /// The merge result is written into peerConfig, which is returned even when a step throws. In
    /// that case it may be partly merged, and warnings are zero if the failure came before
    /// ApplyCloudConfigMergeChanges.
    /// </summary>
    public ConfigReceiveResult MergePeerWithCloudConfig(CommonConfig peerConfig, CommonConfig cloudConfig,
        CloudUserConnectionInformation connectionInformation)
    {
        CloudConfigReceivingWarnings warnings = 0;
        try
        {
            var networkProtocol = UrlHelper.GetNetworkProtocolFromUrl(connectionInformation.ServerUrl);
            var proxyServerUrls =
                peerConfig.GetServer(connectionInformation.MainServerConnectionInformation.SystemServerInformation
                    .ServerGuid)
                    .GetServerUrls(networkProtocol);

            foreach (var secServer in peerConfig.Servers)
            {
                ServerUrlAppender.AddServerUrlsToCache(proxyServerUrls, secServer.Id);
            }
            _server.ResetProxyStatus(proxyServerUrls);
            var peerToPeerUser = peerConfig.CloudSettings.PeerToPeerSettings.PeerToPeerUser;
            peerConfig.AddUser(peerToPeerUser);
            // Runs before MergeCameras so all cloud cameras arrive in the peer under the single
            // folder. Warnings are computed before MergeCameras, so the peer camera list still
            // holds only the peer's own cameras.
            MoveCamerasToCloudFolder(cloudConfig);
            MergeServers(peerConfig, cloudConfig);
            warnings = ApplyCloudConfigMergeChanges(cloudConfig, peerConfig);
            MergeCameras(peerConfig, cloudConfig);
        }
        catch (Exception e)
        {
            ErrorLogger.Emergency(e, "Error on merge cloud config to peer config");
        }
        return new ConfigReceiveResult(peerConfig, warnings, "");
    }

    #endregion

    /// <summary>
    /// Each attached config is merged inside its own try block. A failure is logged and skipped,
    /// but steps already applied for that config stay in mainConfig.
    /// </summary>
    private void MergeConfigsInMainConfig(CommonConfig mainConfig, IEnumerable<CommonConfig> attachableConfigs,
        IEnumerable<ServerUrls> otherProxyServersUrls, string cloudUserName)
    {
        // The first user is treated as the cloud user throughout. This assumes every config has at
        // least one user.
        mainConfig.Users.First().Name = cloudUserName;

        foreach (var item in attachableConfigs.Zip(otherProxyServersUrls, (config, urls) => new {config, urls}))
        {
            try
            {
                MergeServers(mainConfig, item.config);
                MergeCameras(mainConfig, item.config);
                MergeUserRights(mainConfig, item.config);
                MergeServerViews(mainConfig, item.config);
                MergePlans(mainConfig, item.config);
                MergeGis(mainConfig, item.config);

                foreach (var secServer in item.config.Servers)
                {
                    ServerUrlAppender.AddServerUrlsToCache(item.urls, secServer.Id);
                }
                _server.ResetProxyStatus(item.urls);
                // Time zones are considered if any merged config considers them.
                mainConfig.ConsiderTimeZones |= item.config.ConsiderTimeZones;
            }
            catch (Exception e)
            {
                ErrorLogger.Emergency(e, String.Format("Error on merge config from server {0}", item.urls));
            }
        }
        // Runs after all merges so rights pulled in by MergeUserRights cannot re-enable these
        // flags.
        ForbidCloudUserRights(mainConfig);
    }

    private void MergeUserRights(CommonConfig config, CommonConfig attachableConfig)
    {
        var attachableUser = attachableConfig.Users.First();
        var cloudUser = config.Users.First();
        _rightsManager.MergeRightsFromGroup(cloudUser.Group,  attachableUser.Group);
    }

    private static void ForbidCloudUserRights(CommonConfig config)
    {
        var cloudUser = config.Users.First();

        cloudUser.Group.MessengerCanSendMessages = false;
        cloudUser.Group.MessengerCanReceiveMessages = false;
        cloudUser.Group.CanConfigureVideowall = false;
        cloudUser.Group.CanBrowsingVideowall = false;
        cloudUser.Group.CanChangePassword = false;
        cloudUser.Group.CanConfigure = false;
    }

    /// <summary>
    /// Servers are matched by Id. On a clash, the server already in config wins and the attached
    /// copy is dropped.
    /// </summary>
    private static void MergeServers(CommonConfig config, CommonConfig attachableConfig)
    {
        foreach (var secServer in attachableConfig.Servers)
        {
            if (!config.Servers.Any(existingServer => existingServer.Id == secServer.Id))
                config.AddServer(secServer);
        }
    }

    /// <summary>
    /// Bindings are written by key. When two configs bind the same key, the later config in Id
    /// order overwrites the earlier one.
    /// </summary>
    private static void MergeCameras(CommonConfig config, CommonConfig attachableConfig)
    {
        config.ChannelsConfig.AddChannelsConfig(config.ChannelsConfig.RootSecObject, attachableConfig.ChannelsConfig,
            attachableConfig.ChannelsBindings);

        foreach (var binding in attachableConfig.ChannelsBindings)
        {
            config.ChannelsBindings[binding.Key] = binding.Value;
        }
    }

    /// <summary>
    /// Only maps belonging to the attached config's first user's group are copied.
    /// </summary>
    private static void MergeServerViews(CommonConfig config, CommonConfig attachableConfig)
    {
        var attachableUser = attachableConfig.Users.First();
        foreach (var map in attachableConfig.GetUsersGroupSecMaps(attachableUser.Group.Id))
        {
            config.AddMap(map);
        }
    }

    /// <summary>
    /// If the main config has no plans, it takes the attached plan list as a whole. Otherwise it
    /// skips the attached config's first plan and appends the rest under unique names.
    /// </summary>
    private static void MergePlans(CommonConfig config, CommonConfig attachableConfig)
    {
        var mainPlan = config.Plans.FirstOrDefault();
        var attachablePlans = attachableConfig.Plans;
        if (mainPlan == null)
        {
            config.Plans = attachablePlans;
            return;
        }
        if (attachablePlans.Count < 2) { return; } // there is always one default plan in config
        foreach (var plan in attachableConfig.Plans.Skip(1))
        {
            // Recomputed on each pass so names added earlier in this loop also count as taken.
            var existingPlanNames = config.Plans.Select(p => p.Name);
            plan.Name = UniqueNameGenerator.GenerateUniqueName(plan.Name, existingPlanNames, " {0}");
            // Attached plans whose parent Id equals the main plan's Id are linked as its children;
            // other parent links are kept unchanged.
            if (plan.Parent == mainPlan.Id)
            {
                mainPlan.Children.Add(plan.Id);
            }
            config.Plans.Add(plan);
        }
    }

    private static void MergeGis(CommonConfig config, CommonConfig attachableConfig)
    {
        GisPlan mainGisPlan = config.GisConfig.GisPlan;
        GisPlan attachableGisPlan = attachableConfig.GisConfig.GisPlan;
        // Union drops entries already present, by default equality, and keeps the main plan's
        // entries first.
        mainGisPlan.Children = mainGisPlan.Children.Union(attachableGisPlan.Children).ToList();
        mainGisPlan.Objects = mainGisPlan.Objects.Union(attachableGisPlan.Objects).ToList();
    }

    /// <summary>
    /// Uses a fixed folder Id, so every merge produces a folder with the same Id. Afterwards the
    /// root holds exactly one child folder and no channels.
    /// </summary>
    private static void MoveCamerasToCloudFolder(CommonConfig config)
    {
        var cloudFolder = new SecObject()
        {
            Id = Guid.Parse("5F93E11D-AADA-4B57-A922-4F596AE1B9E8"),
            Name = "Cloud"
        };
        var root = config.ChannelsConfig.RootSecObject;
        // Copied with ToList before Clear so the moved items are not lost when the root list is
        // emptied.
        var topFolders = root.childObjects.ToList();
        cloudFolder.childObjects.AddRange(topFolders);
        root.childObjects.Clear();
        var topCameras = root.channels.ToList();
        cloudFolder.channels.AddRange(topCameras);
        root.channels.Clear();
        root.childObjects.Add(cloudFolder);
    }

    /// <summary>
    /// Checks each group of module Ids separately and sets one warning flag for each group that
    /// overlaps. Example: a cloud camera has one unusual-behaviour module and an enabled peer
    /// camera has either of them. Then both unusual-behaviour Ids are removed from those peer
    /// cameras, and audioDetectionAnalyticModuleId is removed from every peer camera.
    /// </summary>
    private static CloudConfigReceivingWarnings ApplyCloudConfigMergeChanges(CommonConfig config,
        CommonConfig attachableConfig)
    {
        
        // Flags are combined with OR, so both overlap warnings can be returned together.
        CloudConfigReceivingWarnings warnings = 0;

        var cloudConfigCameras = config.ChannelsConfig.SecChannels.ToList();
        var peerCameras = attachableConfig.ChannelsConfig.SecChannels.ToList();

        var audioDetectionAnalyticModuleId = Guid.Parse("BB3B38A2-22D4-41B1-A577-32F2CF109F2B");
        var unusualBehaviourAnalyticModuleIds = new List<Guid>()
        {
            Guid.Parse("74C3C7B3-21CC-440D-9AE4-8A041EADC240"),
            Guid.Parse("F5F3730A-715B-402D-A660-EAAE2832A613")
        };
        var soundAnalyticModuleIds = new List<Guid>()
        {
            Guid.Parse("5E779E1C-6AC9-4561-A004-1F4B11760B31"),
            Guid.Parse("B102C212-4E53-3BA0-83A3-E761274BCBA9")
        };

        if (cloudConfigCameras.Any(camera => camera.AttachedAnalysts.Intersect(unusualBehaviourAnalyticModuleIds).Any()))
        {
            // Only enabled peer cameras trigger the change and lose modules. A disabled camera
            // keeps its attachments.
            var camerasWithUnusualBehaviourDetection = peerCameras.Where(camera => !camera.IsDisabled && camera.AttachedAnalysts.Intersect(unusualBehaviourAnalyticModuleIds).Any()).ToList();
            if(camerasWithUnusualBehaviourDetection.Any())
            {
                foreach (var analyticModuleId in unusualBehaviourAnalyticModuleIds)
                {
                    DisableCamerasModule(analyticModuleId, camerasWithUnusualBehaviourDetection);
                }
                // Unlike the line above, this one is applied to all peer cameras, including
                // disabled ones.
                DisableCamerasModule(audioDetectionAnalyticModuleId, peerCameras);
                warnings |= CloudConfigReceivingWarnings.UnusualBehaviourModuleOverlapping;
            }
        }

        if (cloudConfigCameras.Any(camera => camera.AttachedAnalysts.Intersect(soundAnalyticModuleIds).Any()))
        {
            var camerasWithSoundDetection = peerCameras.Where(camera => !camera.IsDisabled && camera.AttachedAnalysts.Intersect(soundAnalyticModuleIds).Any()).ToList();
            if(camerasWithSoundDetection.Any())
            {
                foreach (var analyticModuleId in soundAnalyticModuleIds)
                {
                    DisableCamerasModule(analyticModuleId, camerasWithSoundDetection);
                }
                warnings |= CloudConfigReceivingWarnings.AudioModuleOverlapping;
            }
        }
        return warnings;
    }

    private static void DisableCamerasModule(Guid analyticModule, List<SecChannel> cameras)
    {
        foreach (var camera in cameras)
        {
            DisableCameraModule(analyticModule, camera);
        }
    }

    /// <summary>
    /// Removes the module's settings entry and its attachment, so nothing about the module is left
    /// on the camera.
    /// </summary>
    private static void DisableCameraModule(Guid analyticModule, SecChannel camera)
    {
        if (camera.AnalystsSettings.ContainsKey(analyticModule))
        {
            camera.AnalystsSettings.Remove(analyticModule);
        }
        camera.AttachedAnalysts.Remove(analyticModule);
    }
}
