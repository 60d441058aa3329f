using System.Windows.Controls;

namespace Configurator.TabVideoAnalytics
{
    /// <summary>
    /// Interaction logic for AnalyticsReports.xaml
    /// </summary>
    public partial class AnalyticsReports : UserControl
    {
        public AnalyticsReports()
        {
            // Loads the XAML markup, which creates the TaskDescription grid.
            InitializeComponent();
        }
    }
}
