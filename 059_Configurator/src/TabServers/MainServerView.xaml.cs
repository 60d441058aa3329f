using System.Windows.Controls;

namespace Configurator.TabServers
{
    /// <summary>The servers tab's view over a MainServerVm.</summary>
    public partial class MainServerView : UserControl
    {
        public MainServerView()
        {
            InitializeComponent();
        }
    }
}
