// Stands in for the WPF Toolkit's SeriesDefinition (charting library not available here): one layer
// of a stacked series, its values taken from ItemsSource through the two value paths, its data points
// styled by DataPointStyle.
using System.Collections;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class SeriesDefinition
    {
        public string IndependentValuePath { get; set; }

        public string DependentValuePath { get; set; }

        public IEnumerable ItemsSource { get; set; }

        public object Title { get; set; }

        public Style DataPointStyle { get; set; }
    }
}
