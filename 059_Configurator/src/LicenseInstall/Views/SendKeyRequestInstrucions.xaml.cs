/*
 * Shows the steps for requesting a key file from the C2V file whose path is given at construction.
 * One button opens the file manager with that file selected. Another saves the localized
 * instruction text to a text file the user chooses. OK closes the window that contains this
 * content.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using GUISDK.Helpers;
using Localization.Strings.Configurator;
using Microsoft.Win32;

namespace Configurator.LicenseInstall.Views
{
    /// <summary>
    /// Логика взаимодействия для SendKeyRequestInstrucions.xaml
    /// </summary>
    public partial class SendKeyRequestInstrucions
    {
        private string _c2VFilePath;
        public SendKeyRequestInstrucions(string c2VFilePath)
        {
            InitializeComponent();
            _c2VFilePath = c2VFilePath;
        }

        private void OpenFolder_OnClick(object sender, RoutedEventArgs e)
        {
            // The /select switch makes Explorer open the containing folder with the file
            // highlighted, and the quotes keep paths with spaces intact.
            System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + _c2VFilePath + "\"");
        }

        private void SaveInstructions_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var dlg = new SaveFileDialog
                {
                    DefaultExt = "*.txt",
                    FileName = "BrirarelInstallKeyReadme.txt",
                    Filter = "Text files|*.txt"
                };


                bool? result = dlg.ShowDialog();
                if (result == true)
                {


                    File.WriteAllText(dlg.FileName, LicenseInstallWindow.McKeyReceiveInstructions);
                }
            }
            catch (Exception ex)
            {
                // Any failure from the dialog or the file write is logged and swallowed, so the
                // window stays open.
                ex.Log("kfkfglgfd.;gfd;gfd");
            }
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            AncestorHelper.FindAncestor<Window>(this).Close();
        }
    }
}
