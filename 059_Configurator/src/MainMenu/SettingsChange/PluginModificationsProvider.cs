/*
 * Lists plugins whose settings differ between the current and initial configuration and reports
 * each one as a Changed entry in the Plugins category. GetModifications stores both configs in
 * fields. GetChangedModifications then walks the current global plugin settings, and the analyst
 * settings of each security channel that exists in both configs. Each differing id goes to
 * GetModificationInfoOrDefault, which drops ids the analyst map does not know and takes the
 * display name from that map. Plugins that exist only in the initial config produce nothing, and
 * one id can appear more than once in the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.Util;
using Configurator.TabCameras.TabAnalyze;

namespace Configurator.MainMenu.SettingsChange
{
	internal class PluginModificationsProvider : IModificationsProvider
	{
		private readonly IAnalystMapProvider _analystMapProvider;
		private CommonConfig _currentConfig;
		private CommonConfig _initialConfig;

		public PluginModificationsProvider(IAnalystMapProvider analystMapProvider)
		{
			_analystMapProvider = analystMapProvider;
		}

		public IEnumerable<ModificationInfo> GetModifications(CommonConfig currentConfig,
			CommonConfig initialConfig)
		{
			// Stored in fields so the private helpers can read both configs; each call replaces
			// the previous pair.
			_currentConfig = currentConfig;
			_initialConfig = initialConfig;
			return GetChangedModifications();
		}

		private List<ModificationInfo> GetChangedModifications()
		{
			var currentPluginsSettings = _currentConfig.PluginSettings;
			var changedModifications = new List<ModificationInfo>();
			foreach (var currentPlugin in currentPluginsSettings)
			{
				var curId = currentPlugin.Key;
				var curSettings = currentPlugin.Value;
				// A plugin id missing from the initial settings skips both checks below and is
				// reported as changed.
				if (_initialConfig.PluginSettings.ContainsKey(curId))
				{
					var initialSettings = _initialConfig.PluginSettings[curId];
					// Null on both sides counts as unchanged, while null on only one side falls
					// through and is reported.
					if (initialSettings == null && curSettings == null)
					{
						continue;
					}
					if (initialSettings != null && curSettings != null
						&& EqualityHelper.AreObjectsTheSame(curSettings, initialSettings))
					{
						continue;
					}
				}
				var changedModification = GetModificationInfoOrDefault(curId);
				if (changedModification != null)
				{
					changedModifications.Add(changedModification);
				}
			}

			var currentSecChannels = _currentConfig.ChannelsConfig.SecChannels;
			var initialSecChannels = _initialConfig.ChannelsConfig.SecChannels;
			foreach (var currentSecChannel in currentSecChannels)
			{
				var initialSecChannel = initialSecChannels.FirstOrDefault(ch => ch.Id == currentSecChannel.Id);
				// Channels that exist only in the current config are not examined at all.
				if (initialSecChannel == null)
				{
					continue;
				}
				foreach (var currentPlugin in currentSecChannel.AnalystsSettings)
				{
					var curId = currentPlugin.Key;
					if (initialSecChannel.AnalystsSettings.ContainsKey(curId))
					{
						var initialSettings = initialSecChannel.AnalystsSettings[curId];
						var currentSettings = currentPlugin.Value;
						// Unlike the global settings above, a null on either side is skipped here
						// rather than reported.
						if (initialSettings == null || currentSettings == null
							|| EqualityHelper.AreObjectsTheSame(currentSettings, initialSettings))
						{
							continue;
						}
					}
					var changedModification = GetModificationInfoOrDefault(curId);
					if (changedModification != null)
					{
						changedModifications.Add(changedModification);
					}
				}
			}
			return changedModifications;
		}

		private ModificationInfo GetModificationInfoOrDefault(Guid pluginId)
		{
			// The map is fetched again for each id; an id not in the map yields null, and the
			// callers leave it out of the result.
			var analystMap = _analystMapProvider.GetIdPluginDefinitionDictionary();
			if (analystMap.ContainsKey(pluginId))
			{
				var pluginName = analystMap[pluginId].Description;
				return new ModificationInfo(SettingsCategory.Plugins, ConfigStages.Plugins,
					ModificationType.Changed, pluginId, pluginName);
			}
			return null;
		}
	}
}
