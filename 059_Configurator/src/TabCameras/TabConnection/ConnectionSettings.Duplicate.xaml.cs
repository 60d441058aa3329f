/*
 * WPF user control whose constructor only loads the layout declared in its XAML markup.
 */
using System.Windows.Controls;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>
    /// Логика взаимодействия для ConnectionSettings.xaml
    /// </summary>
    public partial class ConnectionSettings : UserControl
    {
        public ConnectionSettings()
        {
            // Builds the XAML-declared elements; named controls are null before this call.
            InitializeComponent();
        }
    }
}
