/*
 * Code-behind for the time interval selector view; it only loads the markup through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Configurator.TabAutomation.TabSchedule
{
    /// <summary>
    /// Логика взаимодействия для TimeIntervalSelector.xaml
    /// </summary>
    public partial class TimeIntervalSelector : UserControl
    {
        public TimeIntervalSelector()
        {
            InitializeComponent();
        }
    }
}
