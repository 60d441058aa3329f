// Stands in for the WPF Toolkit's ResourceDictionaryCollection (charting library not available
// here): a chart palette, one resource dictionary of styles per data point in turn.
using System.Collections.ObjectModel;

namespace System.Windows.Controls.DataVisualization
{
    public class ResourceDictionaryCollection : Collection<ResourceDictionary>
    {
    }
}
