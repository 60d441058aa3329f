using System.Windows.Controls;

namespace Configurator.ConfigStorage
{
    /// <summary>
    /// Interaction logic for AboutConfigStorage.xaml
    /// </summary>
    public partial class AboutConfigStorage : UserControl
    {
        public AboutConfigStorage()
        {
            InitializeComponent();
        }
    }
}
