// Stands in for the WPF Toolkit's StackedColumnSeries (charting library not available here): columns
// stacked from the series definitions it holds; it draws nothing of its own.
using System.Collections.ObjectModel;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class StackedColumnSeries : Control, ISeries
    {
        public Collection<SeriesDefinition> SeriesDefinitions { get; } = new Collection<SeriesDefinition>();
    }
}
