/*
 * Pairs a channel id with the provider that maps channels to servers.
 * ChannelValidationStatusGetter builds one as the object checked by its server binding validator.
 */
using System;
using Configurator.Common;

namespace Configurator.SettingsValidator
{
	internal class ChannelBindingToServer
	{
		public IChannelServerProvider ChannelServerProvider { get; }

		public Guid ChannelId { get; }

		public ChannelBindingToServer(Guid channelId, IChannelServerProvider channelServerProvider)
		{
			ChannelId = channelId;
			ChannelServerProvider = channelServerProvider;
		}
	}
}
