/*
 * Declares four WPF routed UI commands for the channel tree, each built once with a localized
 * display text, its property name as command name, and this class as owner type.
 */
using System.Windows.Input;
using ConfiguratorStrings = Localization.Strings.Configurator;

namespace Configurator.TabCameras
{
	public class ChannelTreeCommands
	{
		public static RoutedUICommand CamDiscovery { get; }
		public static RoutedUICommand AddChannel { get; }
		public static RoutedUICommand AddSecObject { get; }
		public static RoutedUICommand OpenChannelsState { get; }

		/// <summary>
		/// Runs before any command is first read, so no property is null; the texts are read from
		/// the localization resources only at that moment.
		/// </summary>
		static ChannelTreeCommands()
		{
			OpenChannelsState = new RoutedUICommand( ConfiguratorStrings.ChannelTab.OpenChannelsState, nameof( OpenChannelsState ), typeof( ChannelTreeCommands ) );
			AddChannel = new RoutedUICommand( ConfiguratorStrings.ChannelsConfigEditor.AddChannelMenuItem, nameof( AddChannel ), typeof( ChannelTreeCommands ) );
			CamDiscovery = new RoutedUICommand( ConfiguratorStrings.ChannelsConfigEditor.CameraSearchTitle, nameof( CamDiscovery ), typeof( ChannelTreeCommands ) );
			AddSecObject = new RoutedUICommand( ConfiguratorStrings.ChannelsConfigEditor.AddSecurityObjectMenuItem, nameof( AddSecObject ), typeof( ChannelTreeCommands ) );
		}
	}
}
