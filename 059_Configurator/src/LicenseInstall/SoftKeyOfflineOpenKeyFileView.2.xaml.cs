/*
 * Lets the user pick a .McKey license file and stores its bytes on the HaspKeyOfflineOpenKeyFileVm
 * taken from DataContext. It can also show instructions for the C2V file path held by that view
 * model. Both actions need the view model to be set first.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using GUISDK.Controls;
using Localization;

namespace Configurator.LicenseInstall
{
	/// <summary>
	/// Interaction logic for SoftKeyOfflineOpenKeyFileView.xaml
	/// </summary>
	public partial class SoftKeyOfflineOpenKeyFileView : UserControl
	{
		private HaspKeyOfflineOpenKeyFileVm _haspKeyOfflineOpenKeyFileVm;

		public SoftKeyOfflineOpenKeyFileView()
		{
			InitializeComponent();
			DataContextChanged += OnDataContextChanged;
		}

		/// <summary>
		/// A DataContext that is not the expected view model type is ignored, so the previously
		/// stored view model stays in use.
		/// </summary>
		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			var haspKeyOfflineOpenKeyFileVm = dependencyPropertyChangedEventArgs.NewValue as HaspKeyOfflineOpenKeyFileVm;
			if (haspKeyOfflineOpenKeyFileVm == null)
				return;
			_haspKeyOfflineOpenKeyFileVm = haspKeyOfflineOpenKeyFileVm;
		}

		private void SelectLicenseFile(object sender, RoutedEventArgs e)
		{
			// The filter uses WPF's "label|pattern" syntax, pairing the localized label with
			// *.McKey.
			var dlg = new Microsoft.Win32.OpenFileDialog
			{
				DefaultExt = String.Format("*.{0}", "McKey"),
				Filter = Strings.Configurator.LicenseInstallWindow.SoftLicenceDialogFilter + String.Format("|*.{0}", "McKey")
			};

			var result = dlg.ShowDialog();
			if (result != true)
				return;

			SetMcKeyFile(dlg.FileName);
		}

		/// <summary>
		/// Opens intructions on another window.
		/// </summary>
		private void BSendInstructions_OnClick(object sender, RoutedEventArgs e)
		{
			// The instructions dialog is modal and gets the C2V file path from the stored view
			// model.
			new McStyledWindow
			{
				Title = Strings.Configurator.LicenseInstallWindow.Instructions,
				WindowStartupLocation = WindowStartupLocation.CenterScreen,
				SizeToContent = SizeToContent.WidthAndHeight,
				ResizeMode = ResizeMode.NoResize,
				Content = new Views.SendKeyRequestInstrucions(_haspKeyOfflineOpenKeyFileVm.C2VFilePath)
			}.ShowDialog();
		}

		/// <summary>
		/// The path is shown before the file is read. Any read error propagates, and the view model
		/// is then left unchanged.
		/// </summary>
		private void SetMcKeyFile(string filePath)
		{
			TextBoxFilePath.Text = filePath;
			var softKeyLicenseBytes = File.ReadAllBytes(filePath);
			_haspKeyOfflineOpenKeyFileVm.SoftKeyLicenseBytes = softKeyLicenseBytes;
		}
	}
}
