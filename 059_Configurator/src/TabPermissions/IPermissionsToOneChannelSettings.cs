/*
 * Declares reads and saves of group permissions. Each grant query returns a nullable bool, so null
 * is a third possible answer.
 */
using System.Collections.Generic;
using Gardalor.Config;

namespace Configurator.TabPermissions
{
	internal interface IPermissionsToOneChannelSettings
	{
		List<UserGroup> GetSortedUserGroups();

		bool? IsGrantedRtForGroup(UserGroup group);

		bool? IsGrantedArchiveForGroup(UserGroup group);

		bool? IsGrantedConfigureForGroup(UserGroup group);

		void SaveChanges(List<UserGroupItemVm> groups);

		void SaveChanges(UserGroupItemVm item);

		int GetCountOfChannels();
	}
}
