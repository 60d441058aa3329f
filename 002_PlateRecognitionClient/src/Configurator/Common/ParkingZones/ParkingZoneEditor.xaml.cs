/*
 * Fills the editor's entry and exit channel trees whenever a ParkingZoneEditorVm becomes the
 * DataContext. Each tree is built from the root object description, limited to the allowed
 * channels, and then expanded. After that, the zone's in or out channels are checked in it.
 */
namespace PlateRecognition.Client.Configurator.Common.ParkingZones
{
	using System.Windows;
	using System.Windows.Controls;
	using GUISDK;

	/// <summary>
	/// Редактирование парковочной зоны.
	/// </summary>
	internal partial class ParkingZoneEditor
	{
		#region Methods

		public ParkingZoneEditor()
		{
			InitializeComponent();

			DataContextChanged += OnDataContextChanged;
		}

		private void OnDataContextChanged(
			object sender, DependencyPropertyChangedEventArgs e
		)
		{
			// Any other DataContext, including null, leaves the trees as they are.
			_vm = e.NewValue as ParkingZoneEditorVm;
			if (_vm == null) return;

			var allowedChannels = _vm.GetAllowedChannels();

			var entryTreeBuilder = _vm.ChannelsTreeBuilderForEntry;
			var exitTreeBuilder = _vm.ChannelsTreeBuilderForExit;

			entryTreeBuilder.BuildChannelsTree(
				ChannelsTreeEntry, _vm.RootSecObjectDescription, allowedChannels, true
			);

			exitTreeBuilder.BuildChannelsTree(
				ChannelsTreeExit, _vm.RootSecObjectDescription, allowedChannels, true
			);

			ChannelsTreeEntry.ExpandAllTree(true);
			ChannelsTreeExit.ExpandAllTree(true);

			// Checking runs after building because it marks nodes the builder has just created.
			entryTreeBuilder.SetCheckedChannelsByGuid(_vm.ParkingZoneSettings.InChannels);
			exitTreeBuilder.SetCheckedChannelsByGuid(_vm.ParkingZoneSettings.OutChannels);
		}

		#endregion

		private ParkingZoneEditorVm _vm;
	}
}
