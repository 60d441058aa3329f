/*
 * Code-behind for the external systems settings view; it only loads the XAML-defined component.
 */
using System.Windows.Controls;

namespace Configurator.TabAutomation.ExternalSystems
{
    /// <summary>
    /// Логика взаимодействия для ExternalSystemsSettings.xaml
    /// </summary>
    public partial class ExternalSystemsSettings : UserControl
    {
        public ExternalSystemsSettings()
        {
            InitializeComponent();
        }
    }
}
