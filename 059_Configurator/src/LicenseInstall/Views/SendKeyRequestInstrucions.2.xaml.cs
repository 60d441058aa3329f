/*
 * Instruction panel shown after a license request file is saved: it can open Explorer with that
 * file selected, save the instruction text to a chosen .txt file, and close the window that
 * contains it.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using CommonTools;
using GUISDK.Helpers;
using Localization.Strings.Configurator;
using Microsoft.Win32;

namespace Configurator.LicenseInstall.Views
{
    /// <summary>
    /// Логика взаимодействия для SendKeyRequestInstrucions.xaml
    /// </summary>
    public partial class SendKeyRequestInstrucions : UserControl
    {
        private string _c2VFilePath;

        public SendKeyRequestInstrucions(string c2VFilePath)
        {
            InitializeComponent();
            _c2VFilePath = c2VFilePath;
        }

        private void OpenFolder_OnClick(object sender, RoutedEventArgs e)
        {
            // The path is wrapped in quotes so that a path with spaces stays one argument after
            // /select.
            Process.Start("explorer.exe", "/select, \"" + _c2VFilePath + "\"");
        }

        private void SaveInstructions_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog() { DefaultExt = "*.txt", FileName = "BrirarelInstallKeyReadme.txt", Filter = "Text files|*.txt" };
                bool? result = saveFileDialog.ShowDialog();
                if (result == true)
                {
                    System.IO.File.WriteAllText(saveFileDialog.FileName, LicenseInstallWindow.McKeyReceiveInstructions);
                }
            }
            catch (Exception ex)
            {
                // Failures in the dialog or the file write go to the shared error handler instead
                // of escaping the click handler.
                ex.ErrorHandling("kfkfglgfd.;gfd;gfd");
            }
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Closes the enclosing Window found by AncestorHelper from this control.
            AncestorHelper.FindAncestor<Window>(this).Close();
        }
    }
}
