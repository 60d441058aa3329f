/*
 * Code-behind for a schedule wizard page that shows a channel-and-zone tree. It creates its own
 * view model as DataContext, and Initialize builds the tree selector and hands it to that view
 * model. Apply passes the task on to the view model. When the view model reports a change in
 * settings validity, the page turns the wizard's next-page step on or off.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.Schedule;
using Configurator.TabVideoAnalytics;

namespace Configurator.TabAutomation.TabSchedule
{
  public partial class ScheduleWizardTreePage : IScheduleWizardPage, IDisposable
  {
    ScheduleWizardVm                          _scheduleWizardVm;
    private readonly ScheduleWizardTreePageVm _treePageVm;
    private ChannelsAndZonesTreeSelector      _channelsAndZonesTree;

    public ScheduleWizardTreePage()
    {
      InitializeComponent();

      _treePageVm = new ScheduleWizardTreePageVm();
      DataContext = _treePageVm;
    }

    public void Dispose()
    {
      _treePageVm.Dispose();
    }

    /// <summary>
    /// The ref parameter itself is never reassigned here.
    /// </summary>
    public void Apply(ref ScheduledTask outTask)
    {
      _treePageVm.Apply(outTask);
    }

    public void Initialize(SecChannel                   chDef,
                           IActionHost                  actionHost,
                           ScheduledTask                initTask,
                           IActionSettingsControlFactory actionSettingsControlFactory,
                           Gardalor.IPluginClientToolSet  pluginClientToolSet,
                           ScheduleWizardVm             scheduleWizardVm)
    {
      _scheduleWizardVm = scheduleWizardVm;
      // Subscribed only after _scheduleWizardVm is set, since the handler dereferences it.
      _treePageVm.AreSettingsValidChanged += OnAreSettingsValidChanged;

      // Requires initTask to be an AnalyticScheduledTask, whose AnalyticId is passed to the tree
      // selector.
      var awt = initTask as AnalyticScheduledTask;
      _channelsAndZonesTree = new ChannelsAndZonesTreeSelector(ChannelsAndZonesTree, awt.AnalyticId, pluginClientToolSet);
      _treePageVm.Initialize(initTask, _channelsAndZonesTree, pluginClientToolSet);
    }

    private void OnAreSettingsValidChanged(bool areSettingsValid)
    {
      _scheduleWizardVm.CanGoNextPage = areSettingsValid;
    }
  }
}
