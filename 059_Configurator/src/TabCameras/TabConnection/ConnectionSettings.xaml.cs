/*
 * A WPF user control whose only behaviour is loading its XAML-defined layout on construction.
 */
using System.Windows;
using System.Windows.Controls;
using Localization;

namespace Configurator.TabCameras.TabConnection
{
	/// <summary>
	/// Логика взаимодействия для ConnectionSettings.xaml
	/// </summary>
	public partial class ConnectionSettings : UserControl
	{
		public ConnectionSettings()
		{
			// Builds the controls declared in the markup; named elements stay null until this
			// runs.
			InitializeComponent();
		}
	}
}
