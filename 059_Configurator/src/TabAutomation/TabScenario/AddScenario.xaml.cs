/*
 * Code-behind for the add-scenario view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Configurator.TabAutomation.TabScenario
{

	public partial class AddScenario : UserControl
	{
		public AddScenario()
		{
			InitializeComponent();
		}
	}
}
