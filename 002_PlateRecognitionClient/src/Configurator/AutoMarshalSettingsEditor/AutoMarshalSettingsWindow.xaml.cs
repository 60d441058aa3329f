/*
 * Code-behind for the settings dialog window; both the confirm button and a settings import end
 * the dialog with a positive result.
 */
using System.Windows;

namespace PlateRecognition.Client.Configurator.AutoMarshalSettingsEditor
{
    /// <summary>
    /// Interaction logic for AutoMarshalSettingsWindow.xaml
    /// </summary>
    internal partial class AutoMarshalSettingsWindow : Window
    {
        #region public functions
        public AutoMarshalSettingsWindow()
        {
            InitializeComponent();
        }
        #endregion

        private void OnConfirmButtonClicked(object sender, RoutedEventArgs e)
        {
            // For a window shown with ShowDialog, setting DialogResult to true also closes it.
            DialogResult = true;
        }

        public void ContextOnSettingsImported()
        {
            DialogResult = true;
            Close();
        }
    }
}
