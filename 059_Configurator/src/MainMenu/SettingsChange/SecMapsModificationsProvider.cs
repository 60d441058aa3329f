/*
 * Reports security maps that were added, removed or changed between the current and initial
 * configurations, matching maps by Id. GetModifications stores both configs in fields and then
 * builds three deferred queries that read those fields when AddRange enumerates them. The result
 * therefore lists all added maps, then all removed ones, then all changed ones. A map counts as
 * changed when its indexed channels differ or when a reflection comparison of the two map objects
 * finds a difference. Maps present on only one side are never reported as changed.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.Util;
using Configurator.TabProfiles;

namespace Configurator.MainMenu.SettingsChange
{
	internal class SecMapsModificationsProvider : IModificationsProvider
	{
		private CommonConfig _initialConfig;
		private CommonConfig _currentConfig;


		public IEnumerable<ModificationInfo> GetModifications(CommonConfig currentConfig,
			CommonConfig initialConfig)
		{
			_currentConfig = currentConfig;
			_initialConfig = initialConfig;

			var addedModifications = GetAddedModifications(GetAddedSecMaps());
			var removedModifications = GetRemovedModifications(GetRemovedSecMaps());
			var changedModifications = GetChangedModifications(GetModifiedSecMaps());

			var secMapsModifications = new List<ModificationInfo>();
			secMapsModifications.AddRange(addedModifications);
			secMapsModifications.AddRange(removedModifications);
			secMapsModifications.AddRange(changedModifications);
			return secMapsModifications;
		}

		private IEnumerable<SecMap> GetAddedSecMaps()
		{
			return _currentConfig.SecMaps.Where(IsSecMapNotInInitialConfig);
		}

		private IEnumerable<SecMap> GetRemovedSecMaps()
		{
			return _initialConfig.SecMaps.Where(IsSecMapNotInCurrentConfig);
		}

		private IEnumerable<SecMap> GetModifiedSecMaps()
		{
			return _currentConfig.SecMaps.Where(IsSecMapModified);
		}

		private bool IsSecMapNotInInitialConfig(SecMap currentSecMap)
		{
			// A map is new when no initial map shares its Id; an empty initial list makes every
			// current map new.
			return _initialConfig.SecMaps.All(secMap => secMap.Id != currentSecMap.Id);
		}

		private bool IsSecMapNotInCurrentConfig(SecMap initialSecMap)
		{
			return _currentConfig.SecMaps.All(secMap => secMap.Id != initialSecMap.Id);
		}

		private bool IsSecMapModified(SecMap currentSecMap)
		{
			if (IsSecMapNotInInitialConfig(currentSecMap))
			{
				return false;
			}

			// The check above guarantees that a map with this Id exists in the initial config, so
			// First finds one.
			var initialSecMap = _initialConfig.SecMaps.First(secMap => secMap.Id == currentSecMap.Id);

			// Суть в том, что SecMap может не измениться, но при этом его индексы могут поменяться
			// Т.е. была такая SecMap {1, 2, 3}, а стала такая SecMap {2, 3, 1}
			// Для корректного сравнения нам и нужно сравнивать индексы
			var curProfilesProvider = new ProfilesProvider(_currentConfig);
			// Keyed by index so that each slot is compared with the same slot of the initial map;
			// ToDictionary throws if two channels share an index.
			var curSecMap = curProfilesProvider.GetCheckedSecChannelsWithIndexesBySecMapId(currentSecMap)
				.ToDictionary(channel => channel.Index);

			var initialProfilesProvider = new ProfilesProvider(_initialConfig);
			var initialSecMapChannels = initialProfilesProvider.GetCheckedSecChannelsWithIndexesBySecMapId(initialSecMap)
				.ToDictionary(channel => channel.Index);

			// For example, if slot 1 held channel A in the initial map and holds channel B now,
			// the channel Id comparison below returns true.
			foreach (var keyValue in curSecMap)
			{
				// если в индексе был null, а стал объект
				if (!initialSecMapChannels.ContainsKey(keyValue.Key))
				{
					return true;
				}
				var curIndexedSecChannel = curSecMap[keyValue.Key];
				var initialIndexedSecChannel = initialSecMapChannels[keyValue.Key];
				if (curIndexedSecChannel.Index != initialIndexedSecChannel.Index
					|| curIndexedSecChannel.SecChannel.Id != initialIndexedSecChannel.SecChannel.Id)
				{
					return true;
				}
			}
			// Reached only when every current index exists in the initial map with the same
			// channel; the remaining map properties are then compared by reflection.
			return !EqualityHelper.AreObjectsEqualViaReflection(initialSecMap, currentSecMap);
		}

		private static IEnumerable<ModificationInfo> GetAddedModifications(IEnumerable<SecMap> addedSecMaps)
		{
			return addedSecMaps.Select(secMap => GetModificationInfo(secMap, ModificationType.Added));
		}

		private static IEnumerable<ModificationInfo> GetRemovedModifications(IEnumerable<SecMap> removedSecMaps)
		{
			return removedSecMaps.Select(secMap => GetModificationInfo(secMap, ModificationType.Removed));
		}

		private static IEnumerable<ModificationInfo> GetChangedModifications(IEnumerable<SecMap> modifiedSecMaps)
		{
			return modifiedSecMaps.Select(secMap => GetModificationInfo(secMap, ModificationType.Changed));
		}

		private static ModificationInfo GetModificationInfo(SecMap secMap, ModificationType modificationType)
		{
			// Every kind of change is filed under the SecMaps category and stage, with the map's
			// Id and Name.
			return new ModificationInfo(SettingsCategory.SecMaps, ConfigStages.SecMaps, modificationType, secMap.Id, secMap.Name);
		}
	}
}
