/*
 * Builds plate database descriptions from the plugin configuration. For a channel it finds the
 * owning plugin, reads that plugin's general and channel settings, resolves the channel's server
 * and system, and composes a display name. GetAllDescriptions applies this to every channel of the
 * configured plugin and drops duplicates.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor;

namespace PlateRecognition.Client.Common
{
	internal class PlateDatabaseDescriptionProvider
	{
		#region Fields

		private readonly System.Guid _pluginId;
		private readonly IPluginsConfigReader _pluginsConfigReader;

		#endregion

		#region Ctor

		public PlateDatabaseDescriptionProvider(IPluginClientToolSet pluginClientToolSet, System.Guid pluginId) 
		{
			_pluginId = pluginId;
			_pluginsConfigReader = pluginClientToolSet.ConfigReader;
		}

		#endregion

		#region Public methods

		public PlateDatabaseDescription GetDescription(System.Guid channelId)
		{
			var thisPluginGuid = CarUtils.GetPluginIdByChannel(_pluginsConfigReader.RootSecObjectDescription, channelId);

			var settings = _pluginsConfigReader.GetFullPluginSettingsForChannel(thisPluginGuid, channelId);
			// Both casts throw if the stored settings are of another type.
			var pluginSettings = (AutoVPRSPlugin.GeneralSettings)settings.generalSettings;
			var channelSettings = (AutoVPRSPlugin.ChannelSettings)settings.channelSpecificSettings;

			var serverGuid = _pluginsConfigReader.GetServerIdByChannel(channelId);
			var serverName = _pluginsConfigReader.GetServerName(serverGuid);

			var systemGuid = _pluginsConfigReader.GetSystemIdByServer(serverGuid);
			var systemName = _pluginsConfigReader.GetSystemName(systemGuid);

			var dbId = channelSettings.DbId;

			// A dedicated database is keyed by the system, any other by the server. With system
			// "S", server "Srv" and DbId "db1", a non-dedicated name is "S - Srv - db1", while a
			// dedicated one without DbId is just "S".
			var dbServerGuid = pluginSettings.IsDedicated ? systemGuid : serverGuid;
			var dbServerName = systemName ?? "";
			if (!pluginSettings.IsDedicated)
				dbServerName += $" - {serverName}";
			if(!string.IsNullOrEmpty(dbId))
				dbServerName += $" - {dbId}";

			return new PlateDatabaseDescription(thisPluginGuid, dbServerGuid, channelId, dbServerName);
		}

		public IReadOnlyCollection<PlateDatabaseDescription> GetAllDescriptions()
		{
			// Distinct uses the default equality of PlateDatabaseDescription to decide which
			// descriptions are duplicates.
			return CarUtils.GetPluginChannels(_pluginsConfigReader.RootSecObjectDescription, _pluginId)
				.Select(GetDescription)
				.Distinct()
				.ToList()
				.AsReadOnly();
		}
		#endregion
	}
}
