/*
 * Builds the list of profiles a user group can open from the configuration's security maps. A map
 * becomes a profile only if at least one enabled camera bound to it lets the group see real-time
 * video or the archive. Each profile then gets one cell per channel bound to the map.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using ConfigStorage.RequestProcessors.ServerSideCommandsProcessors.Profiles;

// ReSharper disable once CheckNamespace
internal class ProfileProvider
{
	private readonly CommonConfig _config;

	public ProfileProvider(CommonConfig config)
	{
		_config = config;
	}

	public IEnumerable<Profile> GetProfiles(UserGroup userGroup)
	{
		var profilesList = new List<Profile>();
		// The list is empty when the group has no maps or none passes the camera check.
		foreach (var secMap in _config.GetUsersGroupSecMaps(userGroup.Id))
		{
			if (IsSecMapCamerasAllowedForUser(secMap, userGroup))
			{
				var profile = CreateProfile(secMap);
				profilesList.Add(profile);
			}
		}

		return profilesList;
	}

	private bool IsSecMapCamerasAllowedForUser(SecMap secMap, UserGroup userGroup)
	{
		foreach (var pair in _config.ChannelsBindings)
		{
			var channelBindings = pair.Value;
			if (channelBindings.MapContainsSecMap(secMap))
			{
				var cameraId = pair.Key;
				if (!_config.ChannelsConfig.GetChannel(cameraId).IsDisabled)
				{
					var realTimeAllowed = !channelBindings.IsRealTimeForbidden(userGroup);
					var archiveAllowed = !channelBindings.IsArchiveForbidden(userGroup);
					if (realTimeAllowed || archiveAllowed)
						return true;
				}
			}
		}

		return false;
	}

	private Profile CreateProfile(SecMap secMap)
	{
		var profile = new Profile
		{
			Id       = secMap.Id,
			Name     = secMap.Name,
			GridType = secMap.GridType,
			Cells    = new List<ProfileCell>()
		};

		// Cells follow the order of the channel bindings, not their positions.
		foreach (var channelBindingsPair in _config.ChannelsBindings)
		{
			int index;
			// If channel 5 maps security map 3 to index 2, the profile gets a cell with Position 2
			// and CameraId 5. Cells are not filtered by disabled state or group rights.
			if (channelBindingsPair.Value.SecMapIndexes.TryGetValue(secMap.Id, out index))
			{
				var channelId = channelBindingsPair.Key;
				var cell = new ProfileCell
				{
					Position = index,
					CameraId = channelId
				};
				profile.Cells.Add(cell);
			}
		}

		return profile;
	}
}
