using System.Windows.Controls;

namespace Configurator.LicenseInstall
{
    /// <summary>A two-way choice of the licence wizard (its ChoiceStepVm is the DataContext).</summary>
    public partial class ChoiceTryOnlineAgainOrOffline : UserControl
    {
        public ChoiceTryOnlineAgainOrOffline()
        {
            InitializeComponent();
        }
    }
}
