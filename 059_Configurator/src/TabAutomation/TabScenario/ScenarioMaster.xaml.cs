/*
 * Code-behind for a WPF user control whose constructor only loads its markup-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabAutomation.TabScenario
{
    public partial class ScenarioMaster : UserControl
    {
        public ScenarioMaster()
        {
            InitializeComponent();
        }
    }
}
