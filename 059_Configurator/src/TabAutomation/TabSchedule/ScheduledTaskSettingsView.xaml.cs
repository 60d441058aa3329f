using System.Windows.Controls;

namespace Configurator.TabAutomation.TabSchedule
{
  /// <summary>
  /// Interaction logic for ScheduledTaskSettingsView.xaml
  /// </summary>
  public partial class ScheduledTaskSettingsView: UserControl 
  {
    /// <summary>
    /// Plain view; all content comes from the XAML.
    /// </summary>
    public ScheduledTaskSettingsView()
    {
      InitializeComponent();
    }
  }
}
