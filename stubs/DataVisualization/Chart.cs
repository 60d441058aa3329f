// Stands in for the WPF Toolkit's Chart control (charting library not available here): a control
// holding its axes and series; it draws nothing of its own.
using System.Collections.ObjectModel;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class Chart : Control
    {
        public Collection<LinearAxis> Axes { get; } = new Collection<LinearAxis>();

        public Collection<LineSeries> Series { get; } = new Collection<LineSeries>();
    }
}
