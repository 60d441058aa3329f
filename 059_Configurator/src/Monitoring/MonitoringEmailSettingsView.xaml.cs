/*
 * Code-behind for the monitoring e-mail settings view, which builds its XAML content and reports
 * errors to the user in a message box owned by this view.
 */
using System.Windows.Controls;
using Gardalor.GUI;
using GUISDK.Controls;

namespace Configurator.Monitoring
{
    /// <summary>
    /// Логика взаимодействия для MonitoringEmailSettingsView.xaml
    /// </summary>
    public partial class MonitoringEmailSettingsView
    {
        public MonitoringEmailSettingsView()
        {
            InitializeComponent();
        }

        public void ShowMessage(string message)
        {
            // The box has an empty caption, a single OK button and the error type.
            McMessageBox.Show(this, message, "", McMessageBoxButton.OK, MessageBoxType.Error);
        }
    }
}
