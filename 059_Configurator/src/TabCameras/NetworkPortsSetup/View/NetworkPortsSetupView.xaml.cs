namespace Configurator.TabCameras.NetworkPortsSetup.View
{
    /// <summary>The camera's network ports dialog: each port with its value, reset and availability.</summary>
    public partial class NetworkPortsSetupView
    {
        public NetworkPortsSetupView()
        {
            InitializeComponent();
        }
    }
}
