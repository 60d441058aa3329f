/*
 * Builds a readable summary of a monthly schedule from its month numbers and day numbers.
 * SetDescriptions picks one text pattern by checking, in order: day 32 present, all 12 months with
 * 31 days, fewer months with 31 days, then all 12 months with fewer days. If none apply, it falls
 * back to separate month and day lines. NumbersToIntervals compresses the day list into ranges for
 * those last two patterns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Gardalor.Schedule;
using Localization.Strings.Configurator;

namespace Configurator.TabAutomation.TabSchedule.Schedule
{
  internal sealed class EveryMonthScheduleVm : BaseScheduleVm
  {
    public EveryMonthScheduleVm(ScheduledEveryMonthTask task)
      : base(task)
    {
      // Month numbers become names in the current UI culture, so the text follows the user's
      // locale.
      var months = task.GetMonthList().Select(m => CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(m)).ToList();
      var numbersOfMonth = task.GetDaysList();

      SetDescriptions(months, numbersOfMonth);
    }

    public string MonthsDescription
    {
      get { return NotifyPropertyGet(() => MonthsDescription); }
      set { NotifyPropertySet(() => MonthsDescription, value); }
    }

    public string DaysDescription
    {
      get { return NotifyPropertyGet(() => DaysDescription); }
      set { NotifyPropertySet(() => DaysDescription, value); }
    }

    private void SetDescriptions(List<string> months, List<int> numbersOfMonth)
    {
      string monthsStr;
      // When 32 is in the day list, only the last-day texts are used and the other days are not
      // described.
      if (numbersOfMonth.Contains(32))
      {
        if (months.Count == 12)
        {
          Description = ScheduledTasksControl.EveryMonthInLastDay;
          return;
        }

        Description = ScheduledTasksControl.CertainMonthsInLastDay;
        // Aggregate without a seed requires a non-empty months list.
        monthsStr = months.Aggregate((s1, s2) => s1 + ", " + s2);
        MonthsDescription = string.Format(ScheduledTasksControl.Months, monthsStr);
        return;
      }

      // With 12 months and 31 days, the text shows the start time and date instead of listing
      // months or days.
      if (months.Count == 12 && numbersOfMonth.Count == 31)
      {
        var timeStr = StartTime.ToString(CommonTools.Constants.ShortTimeStringFormat);
        var dayTimeStr = StartTime.ToString(CommonTools.Constants.ShortDateStringFormatDayOfWeek);
        Description = string.Format(ScheduledTasksControl.EveryDayInCertainTime, timeStr, dayTimeStr);
        return;
      }

      monthsStr = months.Aggregate((s1, s2) => s1 + ", " + s2);
      if (months.Count != 12 && numbersOfMonth.Count == 31)
      {
        Description = string.Format(ScheduledTasksControl.EveryDayByMonths, monthsStr);
        return;
      }

      // интервалы дней с одним разделителем "-" + цифры не через один раздаделиель, например "1-5,8,10-24"
      var intervals = NumbersToIntervals(numbersOfMonth);
      // Stays empty when there are no days, so the format still gets a string.
      var intervalstr = string.Empty;
      if (intervals.Count > 0)
      {
        intervalstr = intervals.Aggregate((s1, s2) => s1 + ", " + s2);
      }

      if (months.Count == 12 && numbersOfMonth.Count != 31)
      {
        Description = string.Format(ScheduledTasksControl.EveryMonthsbyDays, intervalstr);
        return;
      }

      // Reached only with fewer than 12 months and fewer than 31 days, so months and days are
      // described separately.
      Description = ScheduledTasksControl.CertainMonthsAndDays;
      MonthsDescription = string.Format(ScheduledTasksControl.Months, monthsStr);
      DaysDescription = string.Format(ScheduledTasksControl.Days, intervalstr);
    }

    /// <summary>
    /// Groups runs of consecutive numbers into "a-b" and keeps isolated numbers alone. A run is
    /// found by comparing each number with the previous one, so the input order decides the
    /// grouping. For example, [1,2,3,5,8,9,10] gives "1-3", "5", "8-10".
    /// </summary>
    private List<string> NumbersToIntervals(List<int> numbers)
    {
      var resultList = new List<string>();
      if (numbers.Count == 0)
      {
        return resultList;
      }

      var j = numbers[0];
      var i = j;
      var s = j.ToString();

      if (numbers.Count == 1)
      {
        resultList.Add(s);
        return resultList;
      }

      for (var m = 1; m < numbers.Count; m++)
      {
        j = numbers[m];
        // k is the next number, or 0 after the last one. A run closes when k is not j+1. For
        // [1,5], 1 is flushed when 5 breaks the run, then 5 is added because k is 0.
        var k = m < numbers.Count - 1 ? numbers[m + 1] : 0;
        if (j != i + 1)
        {
          if (s != string.Empty)
            {
              resultList.Add(s);
              s = string.Empty;
            }

            s += j.ToString();

            if (k == 0 || k != j + 1)
            {
              resultList.Add(s);
              s = string.Empty;
            }
        }
        else
        {
          if (k != j + 1)
          {
            s += string.Format("-{0}", j);
            resultList.Add(s);
            s = string.Empty;
          }
        }

        i = j;
      }

      return resultList;
    }
  }
}
