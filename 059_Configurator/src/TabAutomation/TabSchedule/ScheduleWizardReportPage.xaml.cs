/*
 * Hosts the report step of the schedule wizard: the page creates its view model as DataContext,
 * forwards Initialize and Apply to it, and turns its validity events into the wizard's
 * CanGoNextPage flag. Initialize must run before any validity change can reach the wizard, since
 * the handler uses the wizard view model it stores.
 */
using System;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.Schedule;

namespace Configurator.TabAutomation.TabSchedule
{
    public partial class ScheduleWizardReportPage : UserControl, IDisposable, IScheduleWizardPage
    {
        #region constructors & destructor
        
        public ScheduleWizardReportPage()
        {
            InitializeComponent();
            _reportPageVm = new ScheduleWizardReportPageVm();
            DataContext = _reportPageVm;
        }

        #endregion


        #region public methods

        public void Dispose()
        {
            // The view model is created in the constructor and owned by this page, so it is
            // disposed here.
            _reportPageVm.Dispose();
        }

        public void Initialize(SecChannel chDef, IActionHost actionHost, ScheduledTask initTask, IActionSettingsControlFactory actionSettingsControlFactory, IPluginClientToolSet pluginClientToolSet, ScheduleWizardVm scheduleWizardVm)
        {
            _scheduleWizardVm = scheduleWizardVm;
            _reportPageVm.Initialize(initTask, pluginClientToolSet);
            // Subscribing before CheckSettings lets any validity change raised by that first check
            // reach the wizard.
            _reportPageVm.SettingsValidityChanged += OnSettingsValidityChanged;

            _reportPageVm.CheckSettings();
        }

        public void Apply(ref ScheduledTask outTask)
        {
            _reportPageVm.Apply(outTask);
        }

        #endregion


        #region private methods

        private void OnSettingsValidityChanged(bool areSettingsValid)
        {
            // Invalid settings block moving to the next wizard page until the view model reports
            // them valid again.
            _scheduleWizardVm.CanGoNextPage = areSettingsValid;
        }

        #endregion

        #region private

        private ScheduleWizardVm _scheduleWizardVm;
        private readonly ScheduleWizardReportPageVm _reportPageVm;

        #endregion
    }
}
