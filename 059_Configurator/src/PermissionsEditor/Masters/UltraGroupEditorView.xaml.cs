/*
 * Code-behind with only a constructor that loads the control's XAML markup.
 */
using System.Windows.Controls;
using Gardalor.GUI;

namespace Configurator.PermissionsEditor.Masters
{
    public partial class UltraGroupEditorView : UserControl
    {
        public UltraGroupEditorView()
        {
            InitializeComponent();
        }
    }
}
