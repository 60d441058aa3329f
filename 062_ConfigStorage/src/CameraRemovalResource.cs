/*
 * Removes a requested set of cameras from the shared configuration, then prunes user groups left
 * with no camera access, along with their users. Post parses the ID list and
 * TakeOnlyExistingCameras splits it into known and unknown IDs. Each known ID loses its channel
 * and its binding entry, and RemoveUserGroupsWithoutCameras then scans the remaining bindings. The
 * reply lists the removed cameras, the removed user names and the IDs that were not found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using ConfigStorage.Rest.Configure.Objects;
using ConfigStorage.Rest.Configure.Objects.Channels;
using Newtonsoft.Json;

internal class CameraRemovalResource : RestResourceBase
{
	public override object Post(CommonConfig commonConfig, string requestBody)
	{
		List<Guid> camerasIds = JsonConvert.DeserializeObject<RemoveCamerasDto>(requestBody).CamerasIds;
		ChannelsConfig channelsConfig = commonConfig.ChannelsConfig;
		List<Guid> nonexistentCamerasIds;
		// Unknown IDs are reported rather than rejected, so a request that mixes valid and invalid
		// IDs still removes the valid ones.
		camerasIds = CameraRemovalResource.TakeOnlyExistingCameras(camerasIds, channelsConfig, out nonexistentCamerasIds);
		List<string> list = new List<string>();
		// Group pruning runs only when at least one camera was removed; otherwise no user or group
		// is touched.
		if (camerasIds.Any<Guid>())
		{
			foreach (Guid key in camerasIds)
			{
				channelsConfig.RemoveSecChannel(key);
				commonConfig.ChannelsBindings.Remove(key);
			}
			list = CameraRemovalResource.RemoveUserGroupsWithoutCameras(commonConfig);
		}
		return new RemovedUsersAndCamerasDto
		{
			RemovedCameras = camerasIds,
			RemovedUserNames = list,
			NotFoundCameras = nonexistentCamerasIds
		};
	}

	private static List<Guid> TakeOnlyExistingCameras(List<Guid> camerasIds, ChannelsConfig channelsConfig, out List<Guid> nonexistentCamerasIds)
	{
		List<Guid> list = new List<Guid>();
		nonexistentCamerasIds = new List<Guid>();
		foreach (Guid guid in camerasIds)
		{
			if (channelsConfig.HasSecChannel(guid))
			{
				list.Add(guid);
			}
			else
			{
				nonexistentCamerasIds.Add(guid);
			}
		}
		if (nonexistentCamerasIds.Any<Guid>())
		{
			CameraRemovalResource.log.LogInfo("Could not find cameras with IDs: " + string.Join<Guid>(", ", nonexistentCamerasIds));
		}
		return list;
	}

	private static List<string> RemoveUserGroupsWithoutCameras(CommonConfig commonConfig)
	{
		List<string> removedUserNames = new List<string>();
		List<UserGroup> userGroups = commonConfig.UserGroups.ToList<UserGroup>();
		// First throws when no user is named root, and that user's group is never removed.
		Guid rootGroupId = commonConfig.Users.First((User user) => user.Name == "root").Group.Id;
		Dictionary<Guid, ChannelBindings> channelBindings = commonConfig.ChannelsBindings;
		List<UserGroup> groupsWithoutCameras = new List<UserGroup>();
		foreach (UserGroup userGroup in userGroups)
		{
			// A group is kept if any remaining binding leaves it at least one of real-time,
			// archive or configure access. Example: a group that every binding forbids all three
			// is collected.
			if (userGroup.Id != rootGroupId && !channelBindings.Keys.Where((Guid id) => !channelBindings[id].IsRealTimeForbidden(userGroup) || !channelBindings[id].IsArchiveForbidden(userGroup) || !channelBindings[id].IsConfigureForbidden(userGroup)).ToList<Guid>().Any<Guid>())
			{
				groupsWithoutCameras.Add(userGroup);
			}
		}
		HashSet<Guid> toRemoveUserGroupIds = new HashSet<Guid>(from @group in groupsWithoutCameras
		select @group.Id);
		// Users are removed before their groups. They are taken from a snapshot list so that
		// removing them does not alter the sequence being enumerated.
		foreach (User userToRemove in commonConfig.Users.Where((User user) => toRemoveUserGroupIds.Contains(user.Group.Id)).ToList<User>())
		{
			commonConfig.RemoveUser(userToRemove);
			removedUserNames.Add(userToRemove.Name);
		}
		foreach (UserGroup groupToRemove in groupsWithoutCameras)
		{
			commonConfig.RemoveUserGroup(groupToRemove);
		}
		return removedUserNames;
	}

	private static readonly IMcLogger log = LoggerFactory.GetLogger("RemoveCamerasAndTheirUsersResource");
}
