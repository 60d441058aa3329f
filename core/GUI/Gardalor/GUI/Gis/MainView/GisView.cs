using System.Windows;
using System.Windows.Controls;

namespace Gardalor.GUI.Gis.MainView
{
    /// <summary>The map, with a container over it for elements shown in full screen.</summary>
    public class GisView : UserControl
    {
        public GisView()
        {
            var grid = new Grid();
            grid.Children.Add(FullScreenContainer);
            Content = grid;
        }

        public ContentControl FullScreenContainer { get; } = new ContentControl { Visibility = Visibility.Collapsed };
    }
}
