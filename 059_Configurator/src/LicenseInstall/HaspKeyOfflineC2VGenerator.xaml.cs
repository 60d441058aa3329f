/*
 * Code-behind for a WPF user control: it loads its XAML and, on every DataContext change, stores
 * the new value in a field if it is a HaspKeyOfflineC2VGeneratorVm, otherwise null.
 */
namespace Configurator.LicenseInstall
{
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// Interaction logic for HaspKeyOfflineC2VGenerator.xaml
	/// </summary>
	public partial class HaspKeyOfflineC2VGenerator : UserControl
	{
		private HaspKeyOfflineC2VGeneratorVm _haspKeyOfflineC2VGeneratorVm;

		public HaspKeyOfflineC2VGenerator()
		{
			InitializeComponent();
			DataContextChanged += OnDataContextChanged;
		}

		private void OnDataContextChanged(
			object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			_haspKeyOfflineC2VGeneratorVm = dependencyPropertyChangedEventArgs.NewValue as HaspKeyOfflineC2VGeneratorVm;
		}
	}
}
