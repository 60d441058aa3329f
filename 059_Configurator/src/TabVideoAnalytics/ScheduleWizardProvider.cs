/*
 * Shows a modal three-page wizard for an analytic scheduled task and returns the task it produced.
 * The view model and window are linked by events for the life of the dialog. The links are removed
 * once it closes.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.GUI;
using Gardalor.Schedule;
using Configurator.TabAutomation.TabSchedule;

namespace Configurator.TabVideoAnalytics
{
    internal class ScheduleWizardProvider
    {
        public AnalyticScheduledTask CreateAnalyticScheduledTask(
            string newTaskName,
            AnalyticScheduledTask initScheduledTask,
            IPluginClientToolSet pluginClientToolSet)
        {
            // The active window becomes the owner of the dialog.
            var owner = GUIcommon.FindActiveWindow();

            // Built with the stage list from _stages. The initial task and the new name are passed
            // in unchanged.
            var swvm = new ScheduleWizardVm(
                initScheduledTask,
                _stages,
                newTaskName,
                pluginClientToolSet: pluginClientToolSet);

            var wizard = new ScheduleWizard
            {
                Owner = owner,
                DataContext = swvm
            };

            var pages = new UserControl[]
            {
                new ScheduleWizardTriggerPage(),
                new ScheduleWizardTreePage(),
                new ScheduleWizardReportPage()
            };

            // The page order matches _stages: trigger, tree, reports.
            wizard.InitializeWizardPages(pages);
            swvm.WizardClosed += wizard.OnClosed;
            swvm.CurrentStageChanged += wizard.NotifyCurrentStageChanged;

            // The stage is set before ShowDialog, so the trigger page is current when the wizard
            // first appears.
            swvm.SetStage(Stages.TaskTrigger);
            wizard.ShowDialog();
            // ShowDialog blocks until the window closes. Only then are both handlers detached, so
            // the view model no longer references the closed window.
            swvm.WizardClosed -= wizard.OnClosed;
            swvm.CurrentStageChanged -= wizard.NotifyCurrentStageChanged;

            // Returns null when Result is null or not an AnalyticScheduledTask.
            return swvm.Result as AnalyticScheduledTask;
        }

        private readonly List<Stages> _stages =
            new List<Stages>
        {
            Stages.TaskTrigger, Stages.Tree, Stages.Reports
        };
    }
}
