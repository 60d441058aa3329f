// Stands in for the WPF Toolkit's LinearAxis (charting library not available here): a numeric axis
// of a chart and its orientation.
namespace System.Windows.Controls.DataVisualization.Charting
{
    public class LinearAxis : Control
    {
        public AxisOrientation Orientation { get; set; }
    }
}
