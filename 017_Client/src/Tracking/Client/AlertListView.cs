using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Tracking.Client
{
    /// <summary>
    /// The tracker's warnings over the video, top left, from an <see cref="AlertListViewModel"/> set as
    /// DataContext.
    /// </summary>
    internal class AlertListView : UserControl
    {
        public AlertListView()
        {
            var list = new ItemsControl
            {
                Foreground = Brushes.OrangeRed,
                FontSize = 14,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
            };
            list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(AlertListViewModel.Messages)));
            Content = list;
            IsHitTestVisible = false;
        }
    }
}
