/*
 * Base for schedule view models. It captures the task's local start time once, for derived
 * constructors to format, and exposes a change-notifying Description. StartTime itself raises no
 * notifications.
 */
using System;
using GUISDK.Helpers;
using Gardalor.Schedule;

namespace Configurator.TabAutomation.TabSchedule.Schedule
{
    internal abstract class BaseScheduleVm : BaseViewModel
    {
        protected BaseScheduleVm(ScheduledTask task)
        {
            StartTime = task.LocalStartDateTime;
        }

        public DateTime StartTime { get; set; }

        public string Description
        {
            get { return NotifyPropertyGet(() => Description); }
            set { NotifyPropertySet(() => Description, value); }
        }
    }
}
