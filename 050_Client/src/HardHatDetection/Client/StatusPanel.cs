using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace HardHatDetection.Client
{
    /// <summary>The overlay's warning panel (a HardHatViewModel as DataContext): its text on a dark band at the top, while a warning is shown.</summary>
    internal class StatusPanel : UserControl
    {
        public StatusPanel()
        {
            var text = new TextBlock { Foreground = Brushes.White, Margin = new Thickness(8), TextWrapping = TextWrapping.Wrap };
            text.SetBinding(TextBlock.TextProperty, new Binding(nameof(HardHatViewModel.WarningText)));
            var band = new Border { Background = new SolidColorBrush(Color.FromArgb(160, 0, 0, 0)), VerticalAlignment = VerticalAlignment.Top, Child = text };
            band.SetBinding(VisibilityProperty, new Binding(nameof(HardHatViewModel.IsWarningVisible)) { Converter = new BooleanToVisibilityConverter() });
            Content = band;
        }
    }
}
