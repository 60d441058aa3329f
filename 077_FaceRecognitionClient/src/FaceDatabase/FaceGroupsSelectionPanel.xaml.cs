/*
 * Code-behind for the group selection control; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FaceRecognition.Client.FaceDatabase
{
	public partial class FaceGroupsSelectionPanel : UserControl
	{
	    public FaceGroupsSelectionPanel()
		{
			InitializeComponent();
		}
	}
}
