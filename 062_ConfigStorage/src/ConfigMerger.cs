/*
 * Combines the full system configuration with one edited by a restricted user into a new
 * configuration, keeping what that user could not see or configure. Merge deep-copies the full
 * config and takes revision data, server names, monitoring and archive settings from the user's
 * config. It then merges channels, maps and switchers, archive mark categories and GIS objects, in
 * that order. The channel and GIS steps run only when the user's group allows them. An accessible
 * item the user left out counts as deleted. The channel step removes channels from the full config
 * passed to the constructor, so Merge changes that object as well as building the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Gardalor.Gis;

internal class ConfigMerger
{
    private readonly User _applyingConfigUser;

    private readonly CommonConfig _fullConfig;

    private readonly CommonConfig _usersConfig;

    /// <summary>
    /// Holds the channels the user could configure, taken from the full config before the channel
    /// merge removes any of them; it stays null until Merge runs.
    /// </summary>
    private List<SecChannel> _channelsAllowedBeforeMerge;

    public ConfigMerger(User applyingConfigUser, CommonConfig fullConfig,
        CommonConfig usersConfig)
    {
        // The (object) cast compares by reference, so an overloaded == on these types cannot
        // change the null check.
        if ((object)applyingConfigUser == null)
        {
            throw new ArgumentNullException("applyingConfigUser");
        }
        if ((object)fullConfig == null)
        {
            throw new ArgumentNullException("fullConfig");
        }
        if ((object)usersConfig == null)
        {
            throw new ArgumentNullException("usersConfig");
        }
        _applyingConfigUser = applyingConfigUser;
        _fullConfig = fullConfig;
        _usersConfig = usersConfig;
    }

    public CommonConfig Merge()
    {
        // The deep copy is the base, so every part not overwritten below keeps the full config's
        // values.
        CommonConfig resultConfig = _fullConfig.GetDeepCopy();
		resultConfig.RevId = _usersConfig.RevId;
		resultConfig.RevNum = _usersConfig.RevNum;
		resultConfig.PrevRevId = _usersConfig.PrevRevId;
		resultConfig.TimeStamp = _usersConfig.TimeStamp;
		// Only servers already in the full config get renamed; a server found only in the user's
		// config is ignored.
		foreach (SecServer secServer in _usersConfig.Servers)
		{
			SecServer resultServer = resultConfig.Servers.FirstOrDefault((SecServer a) => a.Id == secServer.Id);
			if (resultServer != null)
			{
				resultServer.Name = secServer.Name;
			}
		}
        resultConfig.MonitoringInfo = _usersConfig.MonitoringInfo;
        resultConfig.ArchiveServiceSettings = _usersConfig.ArchiveServiceSettings;
        // Taken here because MergeChannelsConfig removes the user's deleted channels from
        // _fullConfig, and the GIS merge must judge permissions against the channels as they were
        // before that.
        _channelsAllowedBeforeMerge = _fullConfig.GetAllowedToConfigureChannelsForUser(_applyingConfigUser);
        MergeChannelsConfig(_fullConfig, _usersConfig, resultConfig);
        MergeSecMapsAndSwitchers(_fullConfig, _usersConfig, resultConfig);
        MergeArchiveMarkCategories(_usersConfig, resultConfig);
        MergeGisObjects(_fullConfig, _usersConfig, resultConfig);
        return resultConfig;
    }

    private void MergeGisObjects(CommonConfig systemConfig, CommonConfig juniorAdminConfig,
        CommonConfig resultConfig)
    {
        // Without GIS access the result keeps the system's GIS objects from the deep copy
        // unchanged.
        if (!_applyingConfigUser.Group.CanAccessGis)
        {
            return;
        }
        // Everything the user sent is kept; a system object the user left out comes back only if
        // the user could not have edited it.
        List<BaseObject> resultGisObjects = new List<BaseObject>();
        resultGisObjects.AddRange(juniorAdminConfig.GisConfig.GisPlan.Objects);
        List<SecChannel> channelsWhichEditingAllowedForUser = _channelsAllowedBeforeMerge ??
            systemConfig.GetAllowedToConfigureChannelsForUser(_applyingConfigUser);
        // Example: system has camera A on allowed channel 1 and camera B on channel 2, which is
        // not allowed; the user sends none, so only B is restored.
        foreach (BaseObject current in systemConfig.GisConfig.GisPlan.Objects)
        {
            if (!resultGisObjects.Any(a => a.Id == current.Id))
            {
                CameraObject cameraObject = current as CameraObject;
                if (cameraObject != null)
                {
                    if (!channelsWhichEditingAllowedForUser.Any(channel => channel.Id == cameraObject.ChannelId))
                    {
                        resultGisObjects.Add(current);
                    }
                }
                else
                {
                    // Left-out objects that are neither camera nor IO objects are not restored, so
                    // their removal stands.
                    IoObject ioObject = current as IoObject;
                    if (ioObject != null &&
                        !channelsWhichEditingAllowedForUser.Any(channel => channel.Id == ioObject.ChannelId))
                    {
                        resultGisObjects.Add(current);
                    }
                }
            }
        }
        resultConfig.GisConfig.GisPlan.Objects = resultGisObjects;
    }

    private void MergeChannelsConfig(CommonConfig systemConfig, CommonConfig juniorAdminConfig,
        CommonConfig resultConfig)
    {
        // Without channel rights, the result keeps the system channels and bindings from the deep
        // copy.
        if (!_applyingConfigUser.Group.CanConfigureChannels)
        {
            return;
        }
        // This must come before building the merged tree so that channels the user deleted are not
        // copied back from the system config.
        RemoveMissingChannels(systemConfig, juniorAdminConfig);
        ChannelsConfig newChannelsConfig = ConstructMergedChannelsConfig(systemConfig, juniorAdminConfig);
        resultConfig.SetChannelsConfig(newChannelsConfig);
        UpdateChannelsBindings(juniorAdminConfig, resultConfig);
    }

    private void UpdateChannelsBindings(CommonConfig newConfig, CommonConfig resultConfig)
    {
        // _fullConfig has already lost the deleted channels here, so they are neither known to it
        // nor in this allowed list.
        ChannelsConfig systemChannelsConfig = _fullConfig.ChannelsConfig;
        List<SecChannel> allowedToConfigureChannels =
            _fullConfig.GetAllowedToConfigureChannelsForUser(_applyingConfigUser);
        foreach (KeyValuePair<Guid, ChannelBindings> newChannelsBinding in newConfig.ChannelsBindings)
        {
            Guid channelId = newChannelsBinding.Key;
            // A binding is skipped only for a channel the system knows but the user may not
            // configure; bindings for new or allowed channels are copied.
            if (systemChannelsConfig.HasSecChannel(channelId) &&
                !allowedToConfigureChannels.Any(channel => channel.Id == channelId))
            {
                continue;
            }
            resultConfig.ChannelsBindings[channelId] = newChannelsBinding.Value;
        }
    }

    private void RemoveMissingChannels(CommonConfig oldConfig, CommonConfig newConfig)
    {
        // Example: the user may configure channels 1 and 2 but sent only 2, so channel 1 is
        // removed from the old config.
        List<SecChannel> allowedToConfigureChannels =
            oldConfig.GetAllowedToConfigureChannelsForUser(_applyingConfigUser);
        IEnumerable<SecChannel> channelsToRemove = GetChannelsToRemove(allowedToConfigureChannels,
            newConfig.ChannelsConfig);
        RemoveChannelsFromConfig(oldConfig, channelsToRemove);
    }

    private ChannelsConfig ConstructMergedChannelsConfig(CommonConfig oldConfig, CommonConfig newConfig)
    {
        ChannelsConfig oldChannelsConfig = oldConfig.ChannelsConfig;
        ChannelsConfig newChannelsConfig = newConfig.ChannelsConfig;
        // The user's tree is the base; system objects and channels are added into it.
        ChannelsConfig resultChannelsConfig = newConfig.ChannelsConfig.GetDeepCopy();
        // System objects the user kept are topped up below with the system channels that are
        // missing from the result.
        List<SecObject> secObjectsInNewConfig = oldChannelsConfig.SecObjects.Where(
            secObject => newChannelsConfig.HasSecObject(secObject.Id)).ToList();
        foreach (SecObject secObject in secObjectsInNewConfig)
        {
            MergeSecObject(resultChannelsConfig, secObject);
        }
        // Objects with more descendants go first; the HasSecObject check then skips any object
        // already in the result.
        IOrderedEnumerable<SecObject> secObjectsToMerge = oldChannelsConfig.SecObjects
            .Except(secObjectsInNewConfig).OrderByDescending(s => s.TotalChildObjectsCount);
        foreach (SecObject secObject in secObjectsToMerge)
        {
            if (!resultChannelsConfig.HasSecObject(secObject.Id))
            {
                // Example: system Root>A>B and the user kept only Root; for B the walk finds A,
                // whose parent Root exists, and B is attached under Root.
                SecObject secObjectWhoseParentExists = FindSecObjectWithExistedParent(newChannelsConfig,
                    oldChannelsConfig, secObject);
                SecObject oldParentSecObject =
                    oldChannelsConfig.GetParentSecObject(secObjectWhoseParentExists.Id);
                SecObject newParentSecObject =
                    resultChannelsConfig.GetSecObject(oldParentSecObject.Id);
                // Channels the user already placed elsewhere are removed from the subtree, so the
                // added subtree does not repeat them.
                RemoveExistsChannelsInObject(newChannelsConfig, oldChannelsConfig, secObject);
                resultChannelsConfig.AddSecObject(newParentSecObject, secObject);
            }
        }
        // Objects left with a ChannelsCount of zero are dropped, except the root.
        List<Guid> emptySecObjectsIds = (from s in resultChannelsConfig.SecObjects
                where s.ChannelsCount == 0 && s.Id != resultChannelsConfig.RootSecObject.Id
                select s.Id).ToList();
        resultChannelsConfig.RemoveSecObjects(emptySecObjectsIds);
        return resultChannelsConfig;
    }

    private void RemoveExistsChannelsInObject(ChannelsConfig newChannelsConfig,
        ChannelsConfig oldChannelsConfig, SecObject secObject)
    {
        // Recurses through the whole subtree; it removes only from the old config, not from the
        // result.
        for (int i = 0; i < secObject.channels.Count; i++)
        {
            SecChannel secChannel = secObject.channels[i];
            if (newChannelsConfig.HasSecChannel(secChannel.Id))
            {
                oldChannelsConfig.RemoveSecChannel(secChannel.Id);
            }
        }
        foreach (SecObject childSecObject in secObject.childObjects)
        {
            RemoveExistsChannelsInObject(newChannelsConfig, oldChannelsConfig, childSecObject);
        }
    }

    private void MergeSecObject(ChannelsConfig newChannelsConfig, SecObject secObject)
    {
        SecObject resultSecObject = newChannelsConfig.GetSecObject(secObject.Id);
        // HasSecChannel looks across the whole config, so a channel the user moved to another
        // object stays where the user put it.
        foreach (SecChannel channel in secObject.channels.Where(channel => !newChannelsConfig.HasSecChannel(channel.Id)))
        {
            newChannelsConfig.AddChannel(resultSecObject, channel);
        }
    }

    private SecObject FindSecObjectWithExistedParent(ChannelsConfig newChannelsConfig,
        ChannelsConfig oldChannelsConfig, SecObject secObject)
    {
        // Walks up the old tree until the parent exists in the user's config and returns the node
        // just below it.
        SecObject parentSecObject = oldChannelsConfig.GetParentSecObject(secObject.Id);
        if (newChannelsConfig.HasSecObject(parentSecObject.Id))
        {
            return secObject;
        }
        return FindSecObjectWithExistedParent(newChannelsConfig, oldChannelsConfig, parentSecObject);
    }

    private void RemoveChannelsFromConfig(CommonConfig config, IEnumerable<SecChannel> channelsToRemove)
    {
        foreach (SecChannel channel in channelsToRemove)
        {
            config.ChannelsConfig.RemoveSecChannel(channel.Id);
        }
    }

    private IEnumerable<SecChannel> GetChannelsToRemove(List<SecChannel> allowedToConfigureChannels,
        ChannelsConfig channelsConfig)
    {
        // Matches by Id; an allowed channel missing from the user's channels config is taken as
        // deleted.
        List<SecChannel> existsChannels = channelsConfig.SecChannels.ToList();
        List<SecChannel> channelsToRemove = new List<SecChannel>();
        foreach (SecChannel channel in allowedToConfigureChannels)
        {
            if (!existsChannels.Exists(ch => ch.Id == channel.Id))
            {
                channelsToRemove.Add(channel);
            }
        }
        return channelsToRemove;
    }

    private void MergeSecMapsAndSwitchers(CommonConfig oldConfig, CommonConfig newConfig,
        CommonConfig resultConfig)
    {
        UpdateSecMaps(oldConfig, newConfig, resultConfig);
        UpdateMapsSwitchers(oldConfig, newConfig, resultConfig);
    }

    private void UpdateMapsSwitchers(CommonConfig oldConfig, CommonConfig newConfig,
        CommonConfig resultConfig)
    {
        // The result is rebuilt from scratch: the union of both configs' switchers minus those the
        // user deleted.
        resultConfig.ClearMapSwitchers();
        List<SecMapsSwitcher> mapsSwitchers = GetAllSecMapsSwitchers(oldConfig, newConfig);
        RemoveMissingSecMapsSwitchers(oldConfig, newConfig, mapsSwitchers);
        foreach (SecMapsSwitcher newMapSwitcher in mapsSwitchers)
        {
            resultConfig.AddMapSwitcher(newMapSwitcher);
        }
    }

    private void RemoveMissingSecMapsSwitchers(CommonConfig oldConfig, CommonConfig newConfig,
        List<SecMapsSwitcher> mapsSwitchers)
    {
        // Only switchers visible to the user can count as deleted; one the user never saw is kept
        // although absent from the user's config.
        CommonConfig allowedConfig = AccessRights.CutConfigForUserGroup(oldConfig,
            _applyingConfigUser);
        IEnumerable<SecMapsSwitcher> availableSecMapsSwitchers = allowedConfig.SecMapsSwitchers;
        List<SecMapsSwitcher> missingSecMapsSwitchers = GetMissingSecMapsSwitchers(availableSecMapsSwitchers,
            newConfig);
        foreach (SecMapsSwitcher secMapsSwitcher in missingSecMapsSwitchers)
        {
            mapsSwitchers.Remove(secMapsSwitcher);
        }
    }

    private List<SecMapsSwitcher> GetMissingSecMapsSwitchers(IEnumerable<SecMapsSwitcher> availableSecMapsSwitchers, CommonConfig newConfig)
    {
        List<SecMapsSwitcher> missingSecMapsSwitchers = new List<SecMapsSwitcher>();
        foreach (SecMapsSwitcher secMapsSwitcher in availableSecMapsSwitchers)
        {
            // Contains uses the type's equality, as do the other map and switcher comparisons
            // here.
            bool secMapsSwitcherExistsInNewConfig = newConfig.SecMapsSwitchers.Contains(secMapsSwitcher);
            if (!secMapsSwitcherExistsInNewConfig)
            {
                missingSecMapsSwitchers.Add(secMapsSwitcher);
            }
        }
        return missingSecMapsSwitchers;
    }

    private List<SecMapsSwitcher> GetAllSecMapsSwitchers(CommonConfig oldConfig, CommonConfig newConfig)
    {
        List<SecMapsSwitcher> allSecMapsSwitchers = new List<SecMapsSwitcher>();
        allSecMapsSwitchers.AddRange(newConfig.SecMapsSwitchers);
        // The user's switchers come first and system ones are added only if not already contained,
        // so each appears once.
        foreach (SecMapsSwitcher secMapsSwitcher in oldConfig.SecMapsSwitchers)
        {
            if (!allSecMapsSwitchers.Contains(secMapsSwitcher))
                allSecMapsSwitchers.Add(secMapsSwitcher);
        }
        return allSecMapsSwitchers;
    }

    private void UpdateSecMaps(CommonConfig oldConfig, CommonConfig newConfig, CommonConfig resultConfig)
    {
        List<SecMap> allSecMaps = GetAllSecMaps(oldConfig, newConfig);
        RemoveMissingSecMaps(oldConfig, newConfig, allSecMaps);
        // The result already holds the system maps from the deep copy: those the user deleted are
        // removed from it, and only maps not in the system config are added.
        foreach (SecMap secMap in resultConfig.SecMaps.Where(secMap => !allSecMaps.Contains(secMap)).ToList())
        {
            resultConfig.RemoveMap(secMap);
        }
        List<SecMap> newSecMaps = GetNewSecMaps(oldConfig, allSecMaps);
        foreach (SecMap secMap in newSecMaps)
        {
            resultConfig.AddMap(secMap);
        }
    }

    private List<SecMap> GetAllSecMaps(CommonConfig oldConfig, CommonConfig newConfig)
    {
        List<SecMap> allSecMaps = new List<SecMap>();
        // Same union as for switchers: the user's maps plus system maps the user's list lacks.
        allSecMaps.AddRange(newConfig.SecMaps);
        foreach (SecMap secMap in oldConfig.SecMaps)
        {
            if (!allSecMaps.Contains(secMap))
            {
                allSecMaps.Add(secMap);
            }
        }
        return allSecMaps;
    }

    private List<SecMap> GetNewSecMaps(CommonConfig oldConfig, List<SecMap> allSecMaps)
    {
        // New maps are those in the union that the system config lacks.
        List<SecMap> oldSecMaps = oldConfig.SecMaps.ToList();
        return allSecMaps.Where(secMap => !oldSecMaps.Contains(secMap)).ToList();
    }

    private void RemoveMissingSecMaps(CommonConfig oldConfig, CommonConfig newConfig, List<SecMap> secMaps)
    {
        // As with switchers, only maps visible to this user can count as deleted.
        CommonConfig allowedConfig = AccessRights.CutConfigForUserGroup(oldConfig, _applyingConfigUser);
        IEnumerable<SecMap> availableSecMaps = allowedConfig.SecMaps;
        IEnumerable<SecMap> missingSecMaps = GetMissingSecMaps(availableSecMaps, newConfig);
        foreach (SecMap missingSecMap in missingSecMaps)
        {
            secMaps.Remove(missingSecMap);
        }
    }

    private IEnumerable<SecMap> GetMissingSecMaps(IEnumerable<SecMap> availableSecMaps,
        CommonConfig newConfig)
    {
        List<SecMap> missingSecMaps = new List<SecMap>();
        foreach (SecMap secMap in availableSecMaps)
        {
            bool secMapNotExistsInNewConfig = !newConfig.SecMaps.Contains(secMap);
            if (secMapNotExistsInNewConfig)
            {
                missingSecMaps.Add(secMap);
            }
        }
        return missingSecMaps;
    }

    private void MergeArchiveMarkCategories(CommonConfig newConfig, CommonConfig resultConfig)
    {
        // Replaced wholesale from the user's config, with no permission check.
        resultConfig.ArchiveMarkCategories = newConfig.ArchiveMarkCategories;
    }
}
