/*
 * Reports server changes between the current and initial configurations. These cover the flag that
 * restricts internal clients to secure connections and any servers added, removed or changed, with
 * servers matched by Id through GetServer. GetModifications stores both configs in fields before
 * it builds deferred queries that read them. The flag entry, when present, comes first, followed
 * by all added, then removed, then changed servers. A server in both configs counts as changed
 * when AreObjectsTheSame reports that its two versions differ.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.Util;

namespace Configurator.MainMenu.SettingsChange
{
	internal class ServersModificationsProvider : IModificationsProvider
	{
		private const ConfigStages ServersStage = ConfigStages.Servers;
		private const SettingsCategory ServersCategory = SettingsCategory.Servers;

		private CommonConfig _currentConfig;
		private CommonConfig _initialConfig;

		public IEnumerable<ModificationInfo> GetModifications(CommonConfig currentConfig,
			CommonConfig initialConfig)
		{
			_currentConfig = currentConfig;
			_initialConfig = initialConfig;

			var modifications = new List<ModificationInfo>();
			var addedServers = GetAddedServers();
			var addedModifications = GetAddedModifications(addedServers);
			var removedServers = GetRemovedServers();
			var removedModifications = GetRemovedModifications(removedServers);
			var changedServers = GetChangedServers();
			var changedModifications = GetChangedModifications(changedServers);

			// This entry carries no Id or Name because it concerns a config-wide flag rather than
			// a single server; it is null when the flag is unchanged.
			var onlySecureConnectionAllowedModification = GetOnlySecureConnectionAllowedModification();
			if (onlySecureConnectionAllowedModification != null)
			{
				modifications.Add(onlySecureConnectionAllowedModification);
			}
			modifications.AddRange(addedModifications);
			modifications.AddRange(removedModifications);
			modifications.AddRange(changedModifications);
			return modifications;
		}

		private IEnumerable<SecServer> GetAddedServers()
		{
			return _currentConfig.Servers.Where(IsServerNotInInitialConfig);
		}

		private IEnumerable<SecServer> GetRemovedServers()
		{
			return _initialConfig.Servers.Where(IsServerNotInCurrentConfig);
		}

		private IEnumerable<SecServer> GetChangedServers()
		{
			// IsServerModified filters out servers missing from the initial config, so an added
			// server is not also listed as changed.
			return _currentConfig.Servers.Where(IsServerModified);
		}

		private IEnumerable<ModificationInfo> GetAddedModifications(IEnumerable<SecServer> addedServers)
		{
			return addedServers.Select(server => GetModificationInfo(server, ModificationType.Added));
		}

		private IEnumerable<ModificationInfo> GetRemovedModifications(IEnumerable<SecServer> removedServers)
		{
			return removedServers.Select(server => GetModificationInfo(server, ModificationType.Removed));
		}

		private IEnumerable<ModificationInfo> GetChangedModifications(IEnumerable<SecServer> modifiedServers)
		{
			return modifiedServers.Select(server => GetModificationInfo(server, ModificationType.Changed));
		}

		private ModificationInfo GetOnlySecureConnectionAllowedModification()
		{
			if (_initialConfig.OnlySecureConnectionsAllowedForInternalClients ==
				_currentConfig.OnlySecureConnectionsAllowedForInternalClients)
			{
				return null;
			}
			return new ModificationInfo(SettingsCategory.Servers, ConfigStages.Servers,
				ModificationType.Changed);
		}

		/// <summary>
		/// A null from GetServer is taken to mean that the initial config has no server with this
		/// Id.
		/// </summary>
		private bool IsServerNotInInitialConfig(SecServer currentServer)
		{
			return _initialConfig.GetServer(currentServer.Id) == null;
		}

		private bool IsServerNotInCurrentConfig(SecServer initialServer)
		{
			return _currentConfig.GetServer(initialServer.Id) == null;
		}

		private bool IsServerModified(SecServer currentServer)
		{
			if (IsServerNotInInitialConfig(currentServer))
			{
				return false;
			}
			return !EqualityHelper.AreObjectsTheSame(_initialConfig.GetServer(currentServer.Id), currentServer);
		}

		/// <summary>
		/// Uses the ServersCategory and ServersStage constants, which equal the values passed
		/// directly for the flag entry above.
		/// </summary>
		private static ModificationInfo GetModificationInfo(SecServer server, ModificationType modificationType)
		{
			return new ModificationInfo(ServersCategory, ServersStage, modificationType, server.Id, server.Name);
		}
	}
}
