/*
 * Wizard page where the user picks channels and zones for an analytic scheduled task, with its
 * state held in ScheduleWizardTreePageVm. The constructor creates and binds the view model.
 * Initialize must run before Apply, because it builds the tree selector and forwards validity
 * changes to the wizard's CanGoNextPage.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.Schedule;
using Configurator.TabVideoAnalytics;
using GUISDK;

namespace Configurator.TabAutomation.TabSchedule
{
    /// <summary>
    /// Interaction logic for ScheduleWizardTreePage.xaml
    /// </summary>
    public partial class ScheduleWizardTreePage : UserControl, IDisposable, IScheduleWizardPage
    {
        private ChannelsAndZonesTreeSelector _channelsAndZonesTree;

        private readonly ScheduleWizardTreePageVm _treePageVm;
        private ScheduleWizardVm _scheduleWizardVm;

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
        /// The task reference is never reassigned here. The view model receives the same object the
        /// caller passed.
        /// </summary>
        public void Apply(ref ScheduledTask outTask)
        {
            _treePageVm.Apply(outTask);
        }

        public void Initialize(SecChannel chDef, IActionHost actionHost, ScheduledTask initTask,
            IActionSettingsControlFactory actionSettingsControlFactory, IPluginClientToolSet pluginClientToolSet,
            ScheduleWizardVm scheduleWizardVm)
        {
            _scheduleWizardVm = scheduleWizardVm;
            // Each validity change then enables or disables moving to the next wizard page.
            _treePageVm.AreSettingsValidChanged += OnAreSettingsValidChanged;

            // initTask must be an AnalyticScheduledTask. Otherwise the as-cast yields null and
            // reading AnalyticId throws.
            var analyticTask = initTask as AnalyticScheduledTask;
            _channelsAndZonesTree = new ChannelsAndZonesTreeSelector(ChannelsAndZonesTree, analyticTask.AnalyticId, pluginClientToolSet);

            // The selector is built first because the view model takes it as an argument.
            _treePageVm.Initialize(initTask, _channelsAndZonesTree, pluginClientToolSet);
        }

        private void OnAreSettingsValidChanged(bool areSettingsValid)
        {
            _scheduleWizardVm.CanGoNextPage = areSettingsValid;
        }
    }
}
