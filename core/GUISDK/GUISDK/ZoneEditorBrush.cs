using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GUISDK
{
    /// <summary>
    /// Paints a zone's cells over the channel's live video: the left button marks the cells it passes
    /// over, the right button clears them. It edits the first zone of the list it is given.
    /// </summary>
    public class ZoneEditorBrush : Grid
    {
        public static readonly DependencyProperty ZoneListProperty =
            DependencyProperty.Register("ZoneList", typeof(ObservableCollection<ZoneBase>), typeof(ZoneEditorBrush));

        private static readonly Brush MarkedBrush = new SolidColorBrush(Color.FromArgb(110, 0xFB, 0x8C, 0x00));

        private readonly PluginRtVideoViewer _video = new PluginRtVideoViewer();
        private readonly UniformGrid _cells = new UniformGrid { Background = Brushes.Transparent };
        private ZoneBase _zone;

        public ZoneEditorBrush()
        {
            MinWidth = 320;
            MinHeight = 240;
            Children.Add(_video);
            Children.Add(_cells);
            _cells.MouseMove += (sender, e) => Paint(e);
            _cells.MouseDown += (sender, e) => Paint(e);
        }

        public ObservableCollection<ZoneBase> ZoneList
        {
            get => (ObservableCollection<ZoneBase>)GetValue(ZoneListProperty);
            set => SetValue(ZoneListProperty, value);
        }

        public void Initialize(Guid channelId, ObservableCollection<ZoneBase> zones)
        {
            _video.Play(channelId);
            ZoneList = zones;
            _zone = zones.Count > 0 ? zones[0] : null;
            _cells.Children.Clear();
            if (_zone == null)
            {
                return;
            }

            _cells.Rows = _zone.MapHeight;
            _cells.Columns = _zone.MapWidth;
            for (int row = 0; row < _zone.MapHeight; row++)
            {
                for (int column = 0; column < _zone.MapWidth; column++)
                {
                    _cells.Children.Add(new Rectangle { Fill = _zone.Map[row, column] > 0 ? MarkedBrush : Brushes.Transparent });
                }
            }
        }

        private void Paint(MouseEventArgs e)
        {
            bool mark = e.LeftButton == MouseButtonState.Pressed;
            if (_zone == null || (!mark && e.RightButton != MouseButtonState.Pressed))
            {
                return;
            }

            Point position = e.GetPosition(_cells);
            int column = (int)(position.X / _cells.ActualWidth * _zone.MapWidth);
            int row = (int)(position.Y / _cells.ActualHeight * _zone.MapHeight);
            if (row < 0 || column < 0 || row >= _zone.MapHeight || column >= _zone.MapWidth)
            {
                return;
            }

            _zone.Map[row, column] = mark ? (byte)1 : (byte)0;
            ((Rectangle)_cells.Children[row * _zone.MapWidth + column]).Fill = mark ? MarkedBrush : Brushes.Transparent;
        }
    }
}
