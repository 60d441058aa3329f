using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Gardalor.Config;

namespace Gardalor.GUI
{
    /// <summary>
    /// Edits the weekly times a scenario action may run in: one row of slots a day, Monday first; a
    /// click marks slots with the status chosen above the rows (may run, or not).
    /// </summary>
    public class ScenarioSchedule : UserControl, IDisposable
    {
        private readonly List<DayActiveIntervalSelector> _days = new List<DayActiveIntervalSelector>();
        private readonly StackPanel _rows = new StackPanel();

        public ScenarioSchedule()
        {
            var activeChoice = new RadioButton { Content = Localization.Strings.GUI.ScenarioSchedule.MayRun, IsChecked = true, Margin = new System.Windows.Thickness(0, 0, 8, 4) };
            var offChoice = new RadioButton { Content = Localization.Strings.GUI.ScenarioSchedule.MayNotRun, Margin = new System.Windows.Thickness(0, 0, 8, 4) };
            activeChoice.Checked += (sender, args) => SetActiveStatus(SelectedStatus.Active);
            offChoice.Checked += (sender, args) => SetActiveStatus(SelectedStatus.Off);
            var choices = new StackPanel { Orientation = Orientation.Horizontal };
            choices.Children.Add(activeChoice);
            choices.Children.Add(offChoice);
            var panel = new StackPanel();
            panel.Children.Add(choices);
            panel.Children.Add(_rows);
            Content = panel;
        }

        /// <summary>The schedule being edited: a copy of the one given to Initialize, so a cancelled dialog changes nothing.</summary>
        public WeekIntervals ResultSheduleWeekIntervals { get; private set; }

        public void Initialize(WeekIntervals schedule)
        {
            ResultSheduleWeekIntervals = schedule == null ? new WeekIntervals() : schedule.DeepCopy();
            if (ResultSheduleWeekIntervals.IsAllDaysOfWeekEqual)
            {
                // Each day is edited on its own from now on.
                for (int dayIndex = 1; dayIndex < 7; dayIndex++)
                {
                    ResultSheduleWeekIntervals.SetInterval(dayIndex, ResultSheduleWeekIntervals.GetDay(0).DeepCopy());
                }
                ResultSheduleWeekIntervals.IsAllDaysOfWeekEqual = false;
            }

            Dispose();
            for (int dayIndex = 0; dayIndex < 7; dayIndex++)
            {
                var day = new DayActiveIntervalSelector
                {
                    DayTranscription = DayActiveIntervalSelector.DaysTranscription.GetTranscriptionByIndex(dayIndex),
                    ActiveStatus = SelectedStatus.Active,
                    DefaultStatus = SelectedStatus.Off,
                    SelectedInterval = ResultSheduleWeekIntervals.GetDay(dayIndex),
                    Tag = dayIndex
                };
                day.OnChanged += OnDayChanged;
                _days.Add(day);
                _rows.Children.Add(day);
            }
        }

        public void Dispose()
        {
            foreach (DayActiveIntervalSelector day in _days)
            {
                day.OnChanged -= OnDayChanged;
            }
            _days.Clear();
            _rows.Children.Clear();
        }

        private void OnDayChanged(object sender, EventArgs e)
        {
            var day = (DayActiveIntervalSelector)sender;
            ResultSheduleWeekIntervals.SetInterval((int)day.Tag, day.SelectedInterval);
        }

        private void SetActiveStatus(SelectedStatus status)
        {
            foreach (DayActiveIntervalSelector day in _days)
            {
                day.ActiveStatus = status;
            }
        }
    }
}
