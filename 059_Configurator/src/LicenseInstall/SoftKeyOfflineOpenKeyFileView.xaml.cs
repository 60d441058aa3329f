/*
 * Lets the user pick a license key file for the offline soft-key step and shows how to request
 * one. The current OpenKeyFileVm is taken from the DataContext whenever it becomes one. The file
 * chooser reads the chosen file completely and hands both its bytes and its path to that
 * view-model. The instructions button opens a modal window built around the view-model's C2V file
 * path.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using GUISDK.Controls;
using Localization.Strings.Configurator;
using Microsoft.Win32;
using Configurator.LicenseInstall.ViewModels;
using Configurator.LicenseInstall.Views;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// Логика взаимодействия для SoftKeyOfflineOpenKeyFileView.xaml
    /// </summary>
    public partial class SoftKeyOfflineOpenKeyFileView : UserControl
    {
        private OpenKeyFileVm _openKeyFileVm;
        public SoftKeyOfflineOpenKeyFileView()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var vm = dependencyPropertyChangedEventArgs.NewValue as OpenKeyFileVm;
            if (vm == null)
                return;
            _openKeyFileVm = vm;
        }

        private void SelectLicenseFile(object sender, RoutedEventArgs e)
        {
            // The filter is the localized description followed by a pattern built from the same
            // extension as DefaultExt, so the dialog lists only that one file type.
            var dlg = new OpenFileDialog
            {
                DefaultExt = string.Format("*.{0}", "McKey"),
                Filter = LicenseInstallWindow.SoftLicenceDialogFilter + string.Format("|*.{0}",
                    "McKey")
            };
            bool? result = dlg.ShowDialog();
            // ShowDialog returns a nullable bool, and only an explicit true means a file was
            // chosen. Cancelling or closing the dialog leaves everything unchanged.
            if (result != true)
                return;
            SetMcKeyFile(dlg.FileName);
        }

        private void BSendInstructions_OnClick(object sender, RoutedEventArgs e)
        {
            var w = new McStyledWindow
            {
                Title = LicenseInstallWindow.Instructions,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                Content = new SendKeyRequestInstrucions(_openKeyFileVm.C2VFilePath)
            };
            w.ShowDialog();
        }

        private void SetMcKeyFile(string filePath)
        {
            TextBoxFilePath.Text = filePath;
            byte[] licenseBytes = File.ReadAllBytes(filePath);
            _openKeyFileVm.SoftKeyLicenseBytes = licenseBytes;
            _openKeyFileVm.SoftKeyLicenseFilePath = filePath;
        }
    }
}
