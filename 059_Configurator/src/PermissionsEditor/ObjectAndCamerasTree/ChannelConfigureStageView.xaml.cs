using System.Windows.Controls;

namespace Configurator.PermissionsEditor.ObjectAndCamerasTree
{
    /// <summary>
    /// Логика взаимодействия для ChannelConfigureStageView.xaml
    /// </summary>
    public partial class ChannelConfigureStageView : UserControl
    {
        public ChannelConfigureStageView()
        {
            InitializeComponent();
        }
    }
}
