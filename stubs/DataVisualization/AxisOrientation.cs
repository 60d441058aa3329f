// Stands in for the WPF Toolkit's AxisOrientation (charting library not available here).
namespace System.Windows.Controls.DataVisualization.Charting
{
    public enum AxisOrientation
    {
        None,
        X,
        Y
    }
}
