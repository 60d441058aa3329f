/*
 * Reports security map switchers that were added, removed or changed between the current and
 * initial configurations, matching switchers by Id. GetModifications stores both configs in
 * fields. The three deferred Where and Select queries read those fields when AddRange enumerates
 * them, so entries come out as all added, then removed, then changed. A switcher present in both
 * configs counts as changed when a reflection comparison of its two versions finds a difference.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.Util;

namespace Configurator.MainMenu.SettingsChange
{
	internal class SecMapsSwitchersModificationsProvider : IModificationsProvider
	{
		private CommonConfig _initialConfig;
		private CommonConfig _currentConfig;


		public IEnumerable<ModificationInfo> GetModifications(CommonConfig currentConfig,
			CommonConfig initialConfig)
		{
			_currentConfig = currentConfig;
			_initialConfig = initialConfig;

			var addedModifications = GetAddedModifications(GetAddedSecMapSwitchers());
			var removedModifications = GetRemovedModifications(GetRemovedSecMapSwitchers());
			var changedModifications = GetChangedModifications(GetChangedSecMapSwitchers());

			var secMapSwitchersModifications = new List<ModificationInfo>();
			secMapSwitchersModifications.AddRange(addedModifications);
			secMapSwitchersModifications.AddRange(removedModifications);
			secMapSwitchersModifications.AddRange(changedModifications);
			return secMapSwitchersModifications;
		}

		private IEnumerable<SecMapsSwitcher> GetAddedSecMapSwitchers()
		{
			// A switcher is added when no initial switcher shares its Id; an empty initial list
			// makes every current switcher added.
			return _currentConfig.SecMapsSwitchers.Where(IsSecMapsSwitcherNotInInitialConfig);
		}

		private IEnumerable<SecMapsSwitcher> GetRemovedSecMapSwitchers()
		{
			return _initialConfig.SecMapsSwitchers.Where(IsSecMapsSwitcherNotInCurrentConfig);
		}

		private IEnumerable<SecMapsSwitcher> GetChangedSecMapSwitchers()
		{
			// IsSecMapsSwitcherMapModified rejects added switchers, so no Id is reported as both
			// Added and Changed.
			return _currentConfig.SecMapsSwitchers.Where(IsSecMapsSwitcherMapModified);
		}

		private bool IsSecMapsSwitcherNotInInitialConfig(SecMapsSwitcher currentSecMapSwitcher)
		{
			return _initialConfig.SecMapsSwitchers
				.All(secMapsSwitcher => secMapsSwitcher.Id != currentSecMapSwitcher.Id);
		}

		private bool IsSecMapsSwitcherNotInCurrentConfig(SecMapsSwitcher initialSecMap)
		{
			return _currentConfig.SecMapsSwitchers
				.All(secMapSwitcher => secMapSwitcher.Id != initialSecMap.Id);
		}

		private bool IsSecMapsSwitcherMapModified(SecMapsSwitcher currentSecMapSwitcher)
		{
			if (IsSecMapsSwitcherNotInInitialConfig(currentSecMapSwitcher))
			{
				return false;
			}
			// The check above guarantees a switcher with this Id in the initial config, so First
			// finds it.
			var initialSwitcher = _initialConfig.SecMapsSwitchers.First(switcher => switcher.Id == currentSecMapSwitcher.Id);
			return !EqualityHelper.AreObjectsEqualViaReflection(initialSwitcher, currentSecMapSwitcher);
		}

		private static IEnumerable<ModificationInfo> GetAddedModifications(IEnumerable<SecMapsSwitcher> addedSecMapSwitcher)
		{
			return addedSecMapSwitcher.Select(secMapSwitcher => GetModificationInfo(secMapSwitcher, ModificationType.Added));
		}

		private static IEnumerable<ModificationInfo> GetRemovedModifications(IEnumerable<SecMapsSwitcher> removedSecMapsSwitcher)
		{
			return removedSecMapsSwitcher.Select(secMapSwitcher => GetModificationInfo(secMapSwitcher, ModificationType.Removed));
		}

		private static IEnumerable<ModificationInfo> GetChangedModifications(IEnumerable<SecMapsSwitcher> modifiedSecMapsSwitchers)
		{
			return modifiedSecMapsSwitchers.Select(secMapSwitcher => GetModificationInfo(secMapSwitcher, ModificationType.Changed));
		}

		private static ModificationInfo GetModificationInfo(SecMapsSwitcher secMapSwitcher, ModificationType modificationType)
		{
			// Switchers have their own SecMapSwitchers category but share the SecMaps stage with
			// the maps themselves.
			return new ModificationInfo(SettingsCategory.SecMapSwitchers, ConfigStages.SecMaps, modificationType, secMapSwitcher.Id, secMapSwitcher.Name);
		}
	}
}
