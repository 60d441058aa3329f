/*
 * Code-behind with only a constructor that loads the control's XAML markup.
 */
using System.Windows.Controls;
using Gardalor.GUI;

namespace Configurator.TabPermissions.Masters
{
    public partial class GroupsEditorView : UserControl
    {
        public GroupsEditorView()
        {
            InitializeComponent();
        }
    }
}
