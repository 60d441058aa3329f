/*
 * Builds a readable summary of a weekly schedule from its week interval and selected weekdays. It
 * uses one of four texts: every day at the start time, all days every N weeks, listed days every
 * week, or listed days every N weeks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Schedule;
using Localization.Strings.Configurator;

namespace Configurator.TabAutomation.TabSchedule.Schedule
{
  internal sealed class EveryWeekScheduleVm : BaseScheduleVm
  {
    public EveryWeekScheduleVm(ScheduledEveryWeekTask task)
      : base(task)
    {
      SetDescription(task.WeekInterval, task.GetDaysList());
    }

    private void SetDescription(int interval, List<DayOfWeek> daysOfWeek)
    {
      // "Every day" needs both an interval of 1 and all seven days. Seven days with any other
      // interval uses the interval text instead.
      var isEveryDay = interval == 1 && daysOfWeek.Count == 7;
      var isIntervalAndAllDays = interval != 1 && daysOfWeek.Count == 7;

      if (isEveryDay)
      {
        var timeStr = StartTime.ToString(CommonTools.Constants.ShortTimeStringFormat);
        var dayTimeStr = StartTime.ToString(CommonTools.Constants.ShortDateStringFormatDayOfWeek);
        Description = string.Format(ScheduledTasksControl.EveryDayInCertainTime, timeStr, dayTimeStr);
        return;
      }

      if (isIntervalAndAllDays)
      {
        Description = string.Format(ScheduledTasksControl.EveryDayIntervalWeek, interval);
        return;
      }

      // From here on, fewer than seven days are selected. An empty day list makes
      // DaysOfWeekToString throw.
      var daysStr = DaysOfWeekToString(daysOfWeek);
      var everyWeekAndDays = interval == 1 && daysOfWeek.Count != 7;
      Description = everyWeekAndDays
        ? string.Format(ScheduledTasksControl.EveryWeekAndDays, daysStr)
        : string.Format(ScheduledTasksControl.IntervalWeekAndDays, interval, daysStr);
    }

    /// <summary>
    /// Appends each localized day name followed by ", ". Unmatched enum values add only the
    /// separator.
    /// </summary>
    private static string DaysOfWeekToString(List<DayOfWeek> daysOfWeek)
    {
      if (!daysOfWeek.Any())
      {
        throw new ArgumentException("The list daysOfWeek must contain elements.");
      }

      var str = string.Empty;
      foreach (var day in daysOfWeek)
      {
        switch (day)
        {
          case DayOfWeek.Monday:
            str += Localization.Strings.GUI.DayActiveIntervalSelector.Monday;
            break;
          case DayOfWeek.Tuesday:
            str += Localization.Strings.GUI.DayActiveIntervalSelector.Tuesday;
            break;
          case DayOfWeek.Wednesday:
            str += Localization.Strings.GUI.DayActiveIntervalSelector.Wednesday;
            break;
          case DayOfWeek.Thursday:
            str += Localization.Strings.GUI.DayActiveIntervalSelector.Thursday;
            break;
          case DayOfWeek.Friday:
            str += Localization.Strings.GUI.DayActiveIntervalSelector.Friday;
            break;
          case DayOfWeek.Saturday:
            str += Localization.Strings.GUI.DayActiveIntervalSelector.Saturday;
            break;
          case DayOfWeek.Sunday:
            str += Localization.Strings.GUI.DayActiveIntervalSelector.Sunday;
            break;
        }

        str += ", ";
      }

      // Strips the trailing separator. For example, "Mon, Fri, " becomes "Mon, Fri," after
      // trimming spaces, then "Mon, Fri".
      return str.Trim(' ').Trim( ',');
    }
  }
}
