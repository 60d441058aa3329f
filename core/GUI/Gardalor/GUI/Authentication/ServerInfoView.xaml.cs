using System.Windows.Controls;

namespace Gardalor.GUI.Authentication
{
    /// <summary>The server address picker; its data context is a ServerInfoVm.</summary>
    public partial class ServerInfoView : UserControl
    {
        public ServerInfoView()
        {
            InitializeComponent();
        }
    }
}
