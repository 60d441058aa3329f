/*
 * WPF user control whose constructor only loads its markup-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabAutomation
{
    public partial class AutomationViewForSecObject : UserControl
    {
        public AutomationViewForSecObject()
        {
            // Without this call the control renders empty.
            InitializeComponent();
        }
    }
}
