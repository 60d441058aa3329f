/*
 * Builds the display text for a task that repeats at a fixed interval. The constructor formats the
 * interval number together with a unit word. IntervalToMeasureWord picks that word from three
 * localized forms of the unit, chosen by the number's last digits.
 */
using static Gardalor.Schedule.ScheduledByIntervalTask;

namespace Configurator.TabAutomation.TabSchedule.Schedule
{
    using System.ComponentModel;

    using Localization.Strings.Configurator;

    /// <summary>
    /// Описание задачи запускаемой по интервалу
    /// </summary>
    internal sealed class ByIntervalScheduleVm : BaseScheduleVm
    {

        public ByIntervalScheduleVm(Gardalor.Schedule.ScheduledByIntervalTask task)
            : base(task)
        {
            string measureWord = IntervalToMeasureWord(task.Interval, task.Unit);

            Description = string.Format(
                ScheduledTasksControl.IntervalDescription,
                task.Interval,
                measureWord);
        }

        /// <summary>
        /// Throws InvalidEnumArgumentException for any unit other than seconds, minutes or hours.
        /// </summary>
        private string IntervalToMeasureWord(uint interval, IntervalUnit measure)
        {
            string[] wordsVariant;

            switch (measure)
            {
                case IntervalUnit.Seconds:
                    wordsVariant = new[]
                        {
                            ScheduledTasksControl.SecondsVin,
                            ScheduledTasksControl.SecondsIm,
                            ScheduledTasksControl.SecondsRod
                        };
                    break;

                case IntervalUnit.Minutes:
                    wordsVariant = new[]
                        {
                            ScheduledTasksControl.MinutesVin,
                            ScheduledTasksControl.MinutesIm,
                            ScheduledTasksControl.MinutesRod
                        };
                    break;

                case IntervalUnit.Hours:
                    wordsVariant = new[]
                        {
                            ScheduledTasksControl.HoursVin,
                            ScheduledTasksControl.HoursIm,
                            ScheduledTasksControl.HoursRod
                        };
                    break;

                default:
                    throw new InvalidEnumArgumentException("measure");
            }

            // When the last two digits are 5 to 19, the third form is taken: 12 and 111 both give
            // index 2.
            if ((interval % 100 > 4) && (interval % 100 < 20))
            {
                return wordsVariant[2];
            }

            // Otherwise the last digit picks the form through this table, with digits 5 to 9 all
            // folded onto slot 5. Digit 0 or 5 to 9 gives index 2, digit 1 gives 0, and 2 to 4
            // give 1. So 21 gives 0 and 23 gives 1.
            var cases = new[] { 2, 0, 1, 1, 1, 2 };

            int iTask = (interval % 10 < 5) ? (int)(interval % 10) : 5;
            int variant = cases[iTask];

            return wordsVariant[variant];
        }


    }
}
