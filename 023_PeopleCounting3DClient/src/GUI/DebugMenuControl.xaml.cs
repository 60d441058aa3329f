/*
 * Code-behind for a debug-menu user control that only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace PeopleCounting3D.Client.GUI
{
	internal partial class DebugMenuControl : UserControl
	{
		public DebugMenuControl()
		{
			InitializeComponent();
		}
	}
}
