// Stands in for the WPF Toolkit's PieSeries (charting library not available here): the slices of a
// pie chart, taken from ItemsSource (bound) through the two value paths; it draws nothing of its own.
using System.Collections;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class PieSeries : Control, ISeries
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(PieSeries));

        public string IndependentValuePath { get; set; }

        public string DependentValuePath { get; set; }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }
    }
}
