/*
 * Code-behind for a view holding a DataGrid; while the grid is below its maximum height,
 * mouse-wheel scrolling is passed on to the enclosing ScrollViewer.
 */
using System.Windows;
using System.Windows.Controls;
using GUISDK.Helpers;


namespace Configurator.TabServers.OneServerInfo
{
    /// <summary>
    /// Interaction logic for ConnectedServerInfo.xaml
    /// </summary>
    public partial class ConnectedServerInfo
    {
        public ConnectedServerInfo()
        {
            InitializeComponent();
        }

        private void OnDataGridPreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            // Near MaxHeight the grid scrolls itself; the +1 absorbs fractional layout heights,
            // e.g. 299.6 against 300 returns here.
            if (DataGrid.ActualHeight + 1 > DataGrid.MaxHeight)
            {
                return;
            }

            var scrollViewer = AncestorHelper.FindAncestor<ScrollViewer>(DataGrid);
            if (scrollViewer == null)
            {
                return;
            }

            // A positive Delta (wheel rolled away) lowers the offset and scrolls up; Handled keeps
            // the grid from also consuming it.
            var offset = scrollViewer.VerticalOffset - e.Delta;
            scrollViewer.ScrollToVerticalOffset(offset);
            e.Handled = true;
        }
    }
}
