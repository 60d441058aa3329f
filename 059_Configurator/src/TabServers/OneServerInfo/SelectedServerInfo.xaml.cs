/*
 * Code-behind for the SelectedServerInfo view; it only loads its XAML component.
 */
using Gardalor.Util;
using GUISDK.Controls;

namespace Configurator.TabServers.OneServerInfo
{
    /// <summary>
    /// Логика взаимодействия для SelectedServerInfo.xaml
    /// </summary>
    public partial class SelectedServerInfo
    {
        public SelectedServerInfo()
        {
            InitializeComponent();
        }
    }
}
