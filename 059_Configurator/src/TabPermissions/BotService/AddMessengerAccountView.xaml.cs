/*
 * Code-behind that builds the WPF view for the bot user dialog.
 */
namespace Configurator.TabPermissions.BotService
{
    using System.Windows.Controls;

    public partial class AddMessengerAccountView : UserControl
    {
    public AddMessengerAccountView()
    {
        this.InitializeComponent();
    }
}
}
