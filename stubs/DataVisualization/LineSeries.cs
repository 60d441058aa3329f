// Stands in for the WPF Toolkit's LineSeries (charting library not available here): the points of one
// line of a Chart, taken from ItemsSource through the two value paths; it draws nothing of its own.
using System.Collections;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class LineSeries : Control, ISeries
    {
        public string IndependentValuePath { get; set; }

        public string DependentValuePath { get; set; }

        public object Title { get; set; }

        public IEnumerable ItemsSource { get; set; }
    }
}
