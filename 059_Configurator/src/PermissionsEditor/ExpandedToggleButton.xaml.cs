namespace Configurator.TabPermissions
{
    /// <summary>
    /// Логика взаимодействия для ExpandedToggleButton.xaml
    /// </summary>
    public partial class ExpandedToggleButton
    {

        /// <summary>
        /// Code-behind only; behaviour comes from ExpandedToggleButtonVm.
        /// </summary>
        public ExpandedToggleButton()
        {
            InitializeComponent();
        }
    }
}
