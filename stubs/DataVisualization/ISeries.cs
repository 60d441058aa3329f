// Stands in for the WPF Toolkit's ISeries (charting library not available here): a series that a
// Chart holds.
namespace System.Windows.Controls.DataVisualization.Charting
{
    public interface ISeries
    {
    }
}
