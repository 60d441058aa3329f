using System.Windows.Controls;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>
    /// Логика взаимодействия для StreamSettings.xaml
    /// </summary>
    public partial class StreamSettings : UserControl
    {
        public StreamSettings()
        {
            // Loads the StreamSettings.xaml markup; the control keeps no state of its own.
            InitializeComponent();
        }
    }
}
