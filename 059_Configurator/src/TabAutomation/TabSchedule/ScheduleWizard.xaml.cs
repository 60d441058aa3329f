/*
 * Code-behind for the schedule wizard window: it holds page controls supplied after construction,
 * puts the page for a stage index into CcPlace and passes it to a ScheduleWizardVm data context,
 * and disposes every page when closed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace Configurator.TabAutomation.TabSchedule
{
  public partial class ScheduleWizard
  {
    public event System.Action GoToVideoAnalyticsRequested;
    private UserControl[] _wizardPages;

    public ScheduleWizard()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Must run before NotifyCurrentStageChanged or OnClosed, which index and enumerate this array;
    /// a stage index is used directly as an array position.
    /// </summary>
    public void InitializeWizardPages(UserControl[] wizardPages)
    {
      _wizardPages = wizardPages;
    }

    public void OnClosed()
    {
      Close();
      foreach (var page in _wizardPages)
        (page as IScheduleWizardPage).Dispose();
    }

    public void NotifyCurrentStageChanged(int stageIndex)
    {
      var selectedPage = _wizardPages[stageIndex];
      CcPlace.Content = selectedPage;
      var page = selectedPage as IScheduleWizardPage;
      if (DataContext is ScheduleWizardVm)
        (DataContext as ScheduleWizardVm).UpdateCurrentPage(page);
    }

    private void GoToVideoAnalytics(object sender, RoutedEventArgs e)
    {
      Close();
      GoToVideoAnalyticsRequested?.Invoke();
    }
  }
}
