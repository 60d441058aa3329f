/*
 * Code-behind for a control hosting a DataGrid that sends mouse-wheel scrolling over the grid to
 * the nearest enclosing ScrollViewer, so the outer view scrolls.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GUISDK.Helpers;

namespace Configurator.TabServers.OneServerInfo
{
	/// <summary>
	/// Interaction logic for LicParamsView.xaml
	/// </summary>
	internal partial class LicParamsView : UserControl
	{
		public LicParamsView()
		{
			InitializeComponent();
		}

		private void OnDataGridPreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			var scrollViewer = AncestorHelper.FindAncestor<ScrollViewer>(DataGrid);
			// Without an outer ScrollViewer, the event is left unhandled and the grid scrolls
			// itself.
			if (scrollViewer == null) return;

			// Delta is positive when the wheel rolls away from the user, so a Delta of 120 at
			// offset 300 gives 180 and scrolls up.
			var destinationOffset = scrollViewer.VerticalOffset - e.Delta;
			scrollViewer.ScrollToVerticalOffset(destinationOffset);

			e.Handled = true;
		}
	}
}
