using System;
using System.Collections.Generic;
using Gardalor.Config;

namespace Configurator.Common
{
	/// <summary>The channels' bindings to servers of a config, by channel id.</summary>
	internal class ConfigChannelBindings
	{
		public ConfigChannelBindings(Dictionary<Guid, ChannelBindings> bindings)
		{
			Bindings = bindings;
		}

		public Dictionary<Guid, ChannelBindings> Bindings { get; }
	}
}
