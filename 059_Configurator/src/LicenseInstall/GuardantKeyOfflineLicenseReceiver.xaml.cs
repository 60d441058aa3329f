/*
 * Code-behind of the offline license step view. It remembers its view model when the DataContext
 * becomes one, and when the user picks a .lic file it shows the path and hands the whole file's
 * bytes to that view model, whose setter enables Next for non-null data.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// Interaction logic for GuardantKeyOfflineLicenseReceiver.xaml
    /// </summary>
    public partial class GuardantKeyOfflineLicenseReceiver
    {
        private GuardantKeyOfflineLicenseReceiverVm _guardantKeyOfflineLicenseReceiverVm;

        public GuardantKeyOfflineLicenseReceiver()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            GuardantKeyOfflineLicenseReceiverVm receiverVm = dependencyPropertyChangedEventArgs.NewValue as GuardantKeyOfflineLicenseReceiverVm;
            // Any other DataContext, including null, is ignored, so the last matching view model
            // stays in use.
            if (receiverVm == null)
            {
                return;
            }

            _guardantKeyOfflineLicenseReceiverVm = receiverVm;
        }

        private void SelectFile(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                DefaultExt = "*.lic",
                Filter = Localization.Strings.Configurator.LicenseInstallWindow.LicenseDialogFilter + "|*.lic"
            };

            bool? result = openFileDialog.ShowDialog();
            // ShowDialog returns null or false on cancel; only an explicit true loads the file.
            if (result == true)
            {
                TextBoxFilePath.Text = openFileDialog.FileName;
                byte[] bytes = File.ReadAllBytes(openFileDialog.FileName);
                _guardantKeyOfflineLicenseReceiverVm.UsbKeyLicenseData = bytes;
            }
        }
    }
}
