namespace Configurator.Diagnostic.ConnectionStatus
{
    public partial class ConnectionStatusView
    {
        public ConnectionStatusView()
        {
            InitializeComponent();
        }
    }
}
