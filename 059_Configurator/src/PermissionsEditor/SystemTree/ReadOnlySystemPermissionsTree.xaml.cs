/*
 * Code-behind that does nothing beyond loading the control's XAML markup.
 */
using System.Windows.Controls;

namespace Configurator.PermissionsEditor.SystemTree
{
	public partial class ReadOnlySystemPermissionsTree : UserControl
	{
		public ReadOnlySystemPermissionsTree()
		{
			InitializeComponent();
		}
	}
}
