using System;
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Config;

namespace Configurator.TabPlans
{
	/// <summary>
	/// Only sensors and relays can be adjusted.
	/// </summary>
	public enum ElementTypeToAdjust { Sensor, Relay }

	/// <summary>
	/// DO NOT USE!We are needed only to open plans from thermal maps (plugin)
	/// </summary>
	[Obsolete("DO NOT USE!We are needed only to open plans from thermal maps (plugin)")]
	public static class PlansEditorForHeatmapKostyl
	{
		/// <summary>
		/// Static fields shared by every caller; each stays null until some code assigns it.
		/// </summary>
		public static IDecodedVideoProviderCreator DecodedVideoProviderCreator;

		public static IChannelsConfigReader ChannelsConfigReader;

		public static IPluginClientToolSet PluginClientTool;

		public static Gardalor.RealTimeFrameProviding.IRtChannelsProvider RtChannelsProvider;
	}
}
