using System.Windows.Controls;
using Gardalor.GUI;

namespace Configurator.PermissionsEditor.Masters
{
    public partial class GroupsEditorView : UserControl
    {
        /// <summary>
        /// Layout for GroupsEditorVm.
        /// </summary>
        public GroupsEditorView()
        {
            InitializeComponent();
        }
    }
}
