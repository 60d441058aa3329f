// Stands in for the WPF Toolkit's Chart control (charting library not available here): a control
// holding its axes, series and the palette its data points take their styles from; it draws nothing
// of its own.
using System.Collections.ObjectModel;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class Chart : Control
    {
        public Collection<LinearAxis> Axes { get; } = new Collection<LinearAxis>();

        public Collection<ISeries> Series { get; } = new Collection<ISeries>();

        public Collection<ResourceDictionary> Palette { get; set; }
    }
}
