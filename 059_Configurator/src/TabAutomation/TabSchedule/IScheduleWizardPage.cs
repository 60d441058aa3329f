/*
 * A disposable schedule wizard page: Initialize supplies the channel, the action services and a
 * starting task, and Apply writes the page's edits into a task passed by reference.
 */
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.Schedule;
using Gardalor;

using System;

namespace Configurator.TabAutomation.TabSchedule
{
    public interface IScheduleWizardPage : IDisposable
    {
        void Initialize(
            SecChannel chDef,
            IActionHost actionHost,
            ScheduledTask initTask,
            IActionSettingsControlFactory actionSettingsControlFactory,
            IPluginClientToolSet pluginClientToolSet, 
            ScheduleWizardVm wizardVm);
        void Apply(ref ScheduledTask outTask);
    }
}
