/*
 * Code-behind for the settings dialog. Confirming closes it with a true result only after
 * VitSettingsVm.CheckSettings passes, while OnContextSettingsImported closes it with a true result
 * at once.
 */
namespace PlateRecognition.Client.Configurator.VitSettingsEditor
{
    using System.Windows.Controls;
    using Common;

    /// <summary>
    /// Логика взаимодействия для VitSettingsWindow.xaml
    /// </summary>
    internal partial class VitSettingsWindow
    {
        public VitSettingsWindow()
        {
            InitializeComponent();
        }

        private void OnConfirmButtonClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Without a VitSettingsVm as DataContext, the click is ignored and the window stays
            // open.
            if (!(DataContext is VitSettingsVm vm))
                return;

            if (!vm.CheckSettings()) return;

            DialogResult = true;
            Close();
        }

        public void OnContextSettingsImported()
        {
            DialogResult = true;
            Close();
        }
    }
}
