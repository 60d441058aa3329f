/*
 * Compares the user lists of the initial and current configuration by user Id. It reports added,
 * removed and changed users as Users entries. Both configurations are kept in fields so the LINQ
 * predicates can reach them. The lazy queries are all run inside GetModifications, by copying into
 * one result list in the order added, removed, changed.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;

namespace Configurator.MainMenu.SettingsChange
{
	internal class UsersModificationsProvider : IModificationsProvider
	{
		private CommonConfig _initialConfig;
		private CommonConfig _currentConfig;


		public IEnumerable<ModificationInfo> GetModifications(CommonConfig currentConfig, CommonConfig initialConfig)
		{
			_currentConfig = currentConfig;
			_initialConfig = initialConfig;

			var addedModifications = GetAddedModifications(GetAddedUsers());
			var removedModifications = GetRemovedModifications(GetRemovedUsers());
			var modficationsList = GetChangedModifications(GetChangedUsers());

			// AddRange enumerates each deferred query here, while the fields still hold this
			// call's configurations.
			var result = new List<ModificationInfo>();

			result.AddRange(addedModifications);
			result.AddRange(removedModifications);
			result.AddRange(modficationsList);

			return result;
		}

		#region Get_UserLists

		private IEnumerable<User> GetAddedUsers()
		{
			// A current user whose Id has no match in the initial configuration counts as added.
			return _currentConfig.Users.Where(IsUserNotInInitialConfig);
		}

		private IEnumerable<User> GetRemovedUsers()
		{
			// An initial user whose Id has no match in the current configuration counts as
			// removed.
			return _initialConfig.Users.Where(IsUserNotInCurrentConfig);
		}

		private IEnumerable<User> GetChangedUsers()
		{
			return _currentConfig.Users.Where(IsUserModified);
		}

		#endregion // Get_UserLists


		private bool IsUserNotInInitialConfig(User currentUser)
		{
			return _initialConfig.GetUserById(currentUser.Id) == null;
		}

		private bool IsUserNotInCurrentConfig(User initialUser)
		{
			return _currentConfig.GetUserById(initialUser.Id) == null;
		}

		private bool IsUserModified(User currentUser)
		{
			// Added users are excluded here, so as long as Ids are unique each user shows up in at
			// most one of the three groups.
			if (IsUserNotInInitialConfig(currentUser))
			{
				return false;
			}

			var inintialUser = _initialConfig.GetUserById(currentUser.Id);
			// A user is changed when any of six fields differ. For example, the same Id with only
			// a new Comment gives one Changed entry carrying the current name.
			var userNameModified = inintialUser.Name != currentUser.Name;
			var userPasswordHashModified = inintialUser.PassHash != currentUser.PassHash;
			var userCreationDateModified = inintialUser.CreationDateUtcInCurrentCulture != currentUser.CreationDateUtcInCurrentCulture;
			var userCommentModified = inintialUser.Comment != currentUser.Comment;
			var userIsBlockedModified = inintialUser.IsBlocked != currentUser.IsBlocked;
			var userIsExternalModified = inintialUser.IsExternal != currentUser.IsExternal;

			return userNameModified || userPasswordHashModified || userCreationDateModified || userCommentModified || userIsBlockedModified
				   || userIsExternalModified;
		}


		#region Get_FormattedData

		private static IEnumerable<ModificationInfo> GetAddedModifications(IEnumerable<User> addedUsers)
		{
			return addedUsers.Select(user => GetModificationInfo(user, ModificationType.Added));
		}

		private static IEnumerable<ModificationInfo> GetRemovedModifications(IEnumerable<User> removedUsers)
		{
			return removedUsers.Select(user => GetModificationInfo(user, ModificationType.Removed));
		}

		private static IEnumerable<ModificationInfo> GetChangedModifications(IEnumerable<User> modifiedUsers)
		{
			return modifiedUsers.Select(user => GetModificationInfo(user, ModificationType.Changed));
		}

		private static ModificationInfo GetModificationInfo(User user, ModificationType modificationType)
		{
			// Removed entries take their name from the initial configuration. Added and changed
			// entries use the current name.
			return new ModificationInfo(SettingsCategory.Users, ConfigStages.Users, modificationType, user.Id, user.Name);
		}

		#endregion // Get_FormattedData
	}
}
