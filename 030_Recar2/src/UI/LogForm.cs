/*
 * Log window whose whole layout comes from InitializeComponent.
 */
using System.Windows.Forms;

namespace Recar2.UI
{
	internal sealed partial class LogForm : Form
	{
		public LogForm()
		{
			InitializeComponent();
		}
	}
}
