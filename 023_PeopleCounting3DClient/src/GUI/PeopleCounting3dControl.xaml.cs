using System.Windows.Controls;

namespace PeopleCounting3D.Client.GUI
{
	internal sealed partial class PeopleCounting3dControl : UserControl
	{
		public PeopleCounting3dControl()
		{
			InitializeComponent();
		}
	}
}
