using System.Windows.Controls;

namespace Configurator.PermissionsEditor.Servers
{
    /// <summary>
    /// Логика взаимодействия для ServersStage.xaml
    /// </summary>
    public partial class ServersStage : UserControl
    {
        public ServersStage()
        {
            InitializeComponent();
        }
    }
}
