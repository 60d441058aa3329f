using System.Windows.Controls;

namespace Configurator.TabPermissions.Masters
{
    /// <summary>The user editor: name, group, comment, password, or the directory users to add.</summary>
    public partial class UserPermissionsEditorView : UserControl
    {
        public UserPermissionsEditorView()
        {
            InitializeComponent();
        }
    }
}
