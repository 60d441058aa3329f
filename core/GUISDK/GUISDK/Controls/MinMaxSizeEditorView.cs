using System.Windows.Controls;
using System.Windows.Data;

namespace GUISDK.Controls
{
    /// <summary>
    /// The fields of a <see cref="MinMaxSizeEditorVm"/>: width and height of the smallest and largest object.
    /// </summary>
    public class MinMaxSizeEditorView : UserControl
    {
        public MinMaxSizeEditorView()
        {
            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new System.Windows.GridLength(100) });
            AddRow(grid, Localization.Strings.GUISDK.MinMaxSizeEditor.MinWidth, nameof(MinMaxSizeEditorVm.MinWidth));
            AddRow(grid, Localization.Strings.GUISDK.MinMaxSizeEditor.MinHeight, nameof(MinMaxSizeEditorVm.MinHeight));
            AddRow(grid, Localization.Strings.GUISDK.MinMaxSizeEditor.MaxWidth, nameof(MinMaxSizeEditorVm.MaxWidth));
            AddRow(grid, Localization.Strings.GUISDK.MinMaxSizeEditor.MaxHeight, nameof(MinMaxSizeEditorVm.MaxHeight));
            Content = grid;
        }

        private static void AddRow(Grid grid, string label, string property)
        {
            int row = grid.RowDefinitions.Count;
            grid.RowDefinitions.Add(new RowDefinition());
            var text = new TextBlock { Text = label, Margin = new System.Windows.Thickness(4) };
            var box = new TextBox { Margin = new System.Windows.Thickness(4) };
            box.SetBinding(TextBox.TextProperty, new Binding(property) { Mode = BindingMode.TwoWay });
            Grid.SetRow(text, row);
            Grid.SetRow(box, row);
            Grid.SetColumn(box, 1);
            grid.Children.Add(text);
            grid.Children.Add(box);
        }
    }
}
