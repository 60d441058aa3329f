/*
 * Describes a one-time task with its start time and date.
 */
using System;
using Gardalor.Schedule;
using Localization.Strings.Configurator;

namespace Configurator.TabAutomation.TabSchedule.Schedule
{
  internal sealed class OnceOnlyScheduleVm : BaseScheduleVm
  {
    public OnceOnlyScheduleVm(ScheduledOnceOnlyTask task)
      : base(task)
    {
      var timeStr = StartTime.ToString(CommonTools.Constants.ShortTimeStringFormat);
      var dayTimeStr = StartTime.ToString(CommonTools.Constants.ShortDateStringFormatDayOfWeek);

      // Past or future wording is chosen once, against the clock at construction. It does not
      // change later, even after the start time passes.
      var isUpcomingTask = StartTime > DateTime.Now;
      var taskType = isUpcomingTask ? ScheduledTasksControl.Will : ScheduledTasksControl.Was;
      Description = string.Format(ScheduledTasksControl.OnceOnlyDescription, taskType, timeStr, dayTimeStr);
    }
  }
}
