/*
 * Builds the display text for a task that runs daily. With a one-day interval the text shows the
 * start time twice, once as HH:mm and once in a localized date-time format. For any other interval
 * it shows only the number of days.
 */
namespace Configurator.TabAutomation.TabSchedule.Schedule
{
    using System.ComponentModel;

    using Localization.Strings.Configurator;

    /// <summary>
    /// Описание задачи запускаемой каждый день
    /// </summary>
    internal sealed class EveryDayScheduleVm : BaseScheduleVm
    { 
        public EveryDayScheduleVm(Gardalor.Schedule.ScheduledEveryDayTask task)
            : base(task)
        {
            if (task.DayInterval == 1)
            {
                var startTimeSTr = StartTime.ToString(ScheduledTasksControl.ScheduledDatesTimeFormat);
                var localTime = StartTime.ToString("HH:mm");
                Description = string.Format(ScheduledTasksControl.EveryDayInCertainTime, localTime, startTimeSTr);
            }
            else
            {
                Description = string.Format(ScheduledTasksControl.EveryDayDescription2, task.DayInterval);
            }      

        }
    }
}
