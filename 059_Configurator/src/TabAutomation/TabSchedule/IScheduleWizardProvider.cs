/*
 * Builds a ScheduledTask for a channel from an initial task, using the given action settings
 * control factory and plugin toolset.
 */
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.Schedule;

using System;

namespace Configurator.TabAutomation.TabSchedule
{
    internal interface IScheduleWizardProvider
    {
        ScheduledTask CreateScheduledTask(
            Guid secChannelId, 
            ScheduledTask initScheduledTask, 
            IActionSettingsControlFactory actionSettingsControlFactory, 
            SecChannel secChannel,
            IPluginClientToolSet pluginClientToolset);
    }
}
