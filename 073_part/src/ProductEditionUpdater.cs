/*
 * Moves a configuration to the Lite edition. NeedToUpdate reports true for any edition other than
 * Lite. Update first widens the access of every user group and only then sets the edition, so the
 * permissions are reset before the edition changes.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Config;

internal class ProductEditionUpdater : IService, IProductEditionUpdater
{
	public bool NeedToUpdate(CommonConfig config)
	{
		bool result;
		// A null config is rejected here with ArgumentNullException, while Update performs no such
		// check of its own.
		if (config == null)
		{
			throw new ArgumentNullException("config");
		}
		if (config.ProductEdition != ProductEditions.Lite)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	public void Update(CommonConfig config)
	{
		RevertAllUnacessablePermissionsToDefaultState(config);
		config.ProductEdition = ProductEditions.Lite;
	}

	private void RevertAllUnacessablePermissionsToDefaultState(CommonConfig config)
	{
		using (IEnumerator<UserGroup> enumerator = config.UserGroups.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				UserGroup userGroup = enumerator.Current;
				// Junior admin groups get every configuration right switched on. Other groups keep
				// their own flags but still gain the server, channel, plan and analytics access
				// granted below.
				if (userGroup.IsJuniorAdmin)
				{
					userGroup.CanModifyCameras = true;
					userGroup.CanRemoveChannels = true;
					userGroup.CanAddCameras = true;
					userGroup.CanConfigureChannels = true;
					userGroup.CanConfigureServers = true;
					userGroup.FullConfigAccess = true;
				}
				AllowAllServers(config, userGroup);
				AllowAllChannelsConfigurePermission(config, userGroup);
				AllowAllPlans(userGroup);
				AllowAllAnaliticModules(userGroup);
			}
		}
	}

	private static void AllowAllAnaliticModules(UserGroup userGroup)
	{
		userGroup.ForbiddenAnaliticModules.Clear();
	}

	private static void AllowAllPlans(UserGroup userGroup)
	{
		userGroup.ForbiddenPlans.Clear();
	}

	private static void AllowAllChannelsConfigurePermission(CommonConfig config, UserGroup userGroup)
	{
		// Only channels that appear as keys in ChannelsBindings are allowed, so two bindings give
		// two AllowChannelToConfigure calls for each group.
		foreach (Guid key in config.ChannelsBindings.Keys)
		{
			config.AllowChannelToConfigure(key, userGroup);
		}
	}

	private static void AllowAllServers(CommonConfig config, UserGroup userGroup)
	{
		using (IEnumerator<SecServer> enumerator = config.Servers.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				SecServer secServer = enumerator.Current;
				config.AllowServer(userGroup.Id, secServer.Id);
			}
		}
	}
}
