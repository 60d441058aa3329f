using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace GUISDK
{
    /// <summary>
    /// The cells of a <see cref="ZoneEditorVm"/>'s selected zone: the left button marks cells, the right
    /// one clears them.
    /// </summary>
    public class ZoneEditorView : UserControl
    {
        private static readonly Brush MarkedBrush = new SolidColorBrush(Color.FromArgb(120, 0, 200, 0));

        public ZoneEditorView()
        {
            Width = 480;
            Height = 360;
            DataContextChanged += (sender, args) => Build();
        }

        private ZoneEditorVm ViewModel => DataContext as ZoneEditorVm;

        private void Build()
        {
            var zone = ViewModel?.SelectedZone;
            if (zone == null)
            {
                Content = null;
                return;
            }

            var grid = new UniformGrid { Rows = zone.MapHeight, Columns = zone.MapWidth, Background = Brushes.DimGray };
            for (int row = 0; row < zone.MapHeight; row++)
            {
                for (int column = 0; column < zone.MapWidth; column++)
                {
                    int cellRow = row, cellColumn = column;
                    var cell = new Border { BorderBrush = Brushes.Black, BorderThickness = new Thickness(0.5) };
                    cell.Background = zone.Map[row, column] > 0 ? MarkedBrush : Brushes.Transparent;
                    MouseEventHandler paint = (sender, args) =>
                    {
                        bool mark = args.LeftButton == MouseButtonState.Pressed;
                        bool clear = args.RightButton == MouseButtonState.Pressed;
                        if (!mark && !clear)
                            return;
                        ViewModel.SetCell(cellRow, cellColumn, mark);
                        cell.Background = mark ? MarkedBrush : Brushes.Transparent;
                    };
                    cell.MouseMove += paint;
                    cell.MouseDown += (sender, args) => paint(sender, args);
                    grid.Children.Add(cell);
                }
            }

            Content = grid;
        }
    }
}
