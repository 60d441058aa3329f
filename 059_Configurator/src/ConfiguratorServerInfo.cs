using System;
using System.Collections.Generic;
using Configurator.Common;

namespace Configurator
{
	/// <summary>
	/// The server the configurator is connected to: its id, the credentials, and the channels and
	/// their bindings as the config had them when it was received or last applied.
	/// </summary>
	internal class ConfiguratorServerInfo
	{
		public ConfiguratorServerInfo(Guid serverId, ServerCredentials credentials, ConfigChannelBindings channelBindings, List<Guid> channels)
		{
			ServerId = serverId;
			Credentials = credentials;
			InitialChannelBindings = channelBindings;
			InitialChannels = channels;
		}

		public Guid ServerId { get; }

		public ServerCredentials Credentials { get; }

		public ConfigChannelBindings InitialChannelBindings { get; private set; }

		public List<Guid> InitialChannels { get; private set; }

		/// <summary>Takes the channels and bindings of a config just applied as the new starting point.</summary>
		public void UpdateInfoFromConfig(ConfigChannelBindings channelBindings, List<Guid> channels)
		{
			InitialChannelBindings = channelBindings;
			InitialChannels = channels;
		}
	}
}
