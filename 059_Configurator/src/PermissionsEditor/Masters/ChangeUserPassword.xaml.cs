using System.Windows.Controls;

namespace Configurator.PermissionsEditor.Masters
{
    public partial class ChangeUserPassword : UserControl
    {
        /// <summary>
        /// Dialog content only. Its view model is assigned by whoever opens it.
        /// </summary>
        public ChangeUserPassword()
        {
            InitializeComponent();
        }
    }
}
