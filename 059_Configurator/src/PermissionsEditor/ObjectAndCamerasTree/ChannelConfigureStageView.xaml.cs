/*
 * Code-behind for a user control that only loads its XAML-defined layout when constructed.
 */
using System.Windows.Controls;

namespace Configurator.TabPermissions.ObjectAndCamerasTree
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
