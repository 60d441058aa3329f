using System.Windows.Controls;

namespace Configurator.TabPermissions.BotService
{
    /// <summary>The bot service's link settings on the users tab: refreshes the subscription and the user list.</summary>
    public partial class BotServiceProxySettingsView : UserControl
    {
        public BotServiceProxySettingsView()
        {
            InitializeComponent();
        }
    }
}
