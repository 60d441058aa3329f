/*
 * Edits the trigger part of a scheduled task on one wizard page. Initialize reads an existing task
 * into the controls and picks a CbRepeat index. ChangeRepeatInterval then shows the matching
 * settings panel, sets _timeUnit and runs the matching Check method, which sets CanGoNextPage on
 * the shared ScheduleWizardVm. Control events rerun the same checks as the user edits. Apply
 * builds a new task of the type the selected index stands for (0 once, 1 monthly, 2 weekly, 3
 * daily, 4 hours, 5 minutes, 6 seconds) and carries over name, description, actions, start time
 * and analytic data.
 */
namespace Configurator.TabAutomation.TabSchedule
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    using Gardalor.Action_;
    using Gardalor.Config;
    using Gardalor.Schedule;
    using static Gardalor.Schedule.ScheduledByIntervalTask;

    public partial class ScheduleWizardTriggerPage : IScheduleWizardPage
    {
        /// <summary>
        /// Limits are checked in seconds after unit conversion: at least 5 and below 1,000,000. For
        /// example, 3 minutes is 180 seconds and passes, while 300 hours is 1,080,000 seconds and
        /// fails.
        /// </summary>
        private const int MinIntervalSecond = 5;
        private const int MaxIntervalSecond = 1000000;

        /// <summary>
        /// View model whose CanGoNextPage the Check methods set. It stays null until Initialize
        /// runs, and the once, daily, weekly and interval checks return early while it is null.
        /// </summary>
        private ScheduleWizardVm _scheduleWizardVm;

        /// <summary>
        /// Written only by ChangeRepeatInterval for indexes 4 to 6. Apply and
        /// CheckRunByIntervalSettings read it, so ChangeRepeatInterval must have run for the
        /// current index before either is used.
        /// </summary>
        IntervalUnit _timeUnit;

        public ScheduleWizardTriggerPage()
        {
            InitializeComponent();

            // The month and day selectors both revalidate the monthly settings, because a monthly
            // trigger needs at least one of each; the week selector revalidates the weekly
            // settings.
            MonthSelector.CheckedChangeCommand = new RoutedEventHandler(monthSelectorBox_TextChanged);
            DaysSelector.CheckedChangeCommand = new RoutedEventHandler(daySelectorBox_TextChanged);
            WeeksSelector.CheckedChangeCommand = new RoutedEventHandler(dayCheckBox_Click);
        }

        public void Dispose()
        {

        }

        public void Initialize(SecChannel chDef, IActionHost actionHost, ScheduledTask initTask, IActionSettingsControlFactory actionSettingsControlFactory, Gardalor.IPluginClientToolSet pluginClientToolSet, ScheduleWizardVm scheduleWizardVm)
        {
            // Stored first so the Check calls below can update CanGoNextPage. Only the task's
            // type, start time and trigger fields are read; the other parameters are not used
            // here.
            _scheduleWizardVm = scheduleWizardVm;

            StartDateTime.DateTimeLocal = initTask.LocalStartDateTime;
            RunEventAfteTimeBox.IsChecked = initTask.RunEvenAfterTime;

            if (initTask is ScheduledOnceOnlyTask)
            {
                // A one-time task has no extra fields; selecting index 0 is enough.
                CbRepeat.SelectedIndex = 0;
                CheckOnceSettings();
            }
            else if (initTask is ScheduledEveryDayTask)
            {
                EverydayNumBox.Text = ((ScheduledEveryDayTask)initTask).DayInterval.ToString();
                CbRepeat.SelectedIndex = 3;
                CheckEveryDaySettings();
            }
            else if (initTask is ScheduledEveryWeekTask)
            {
                EveryweekNumBox.Text = ((ScheduledEveryWeekTask)initTask).WeekInterval.ToString();
                CbRepeat.SelectedIndex = 2;
                foreach (var dayOfWeek in ((ScheduledEveryWeekTask)initTask).GetDaysList())
                {
                    // Selector items run Monday to Sunday, while DayOfWeek counts Sunday as 0. So
                    // Sunday (0) maps to index 6 and Monday (1) to index 0. Apply reverses this
                    // with (i + 1) % 7.
                    WeeksSelector.ItemsSource[(int)dayOfWeek == 0 ? 6 : (int)dayOfWeek - 1].IsChecked = true;
                }

                CheckEveryWeekSettings();
            }
            else if (initTask is ScheduledEveryMonthTask)
            {
                CbRepeat.SelectedIndex = 1;

                foreach (int month in ((ScheduledEveryMonthTask)initTask).GetMonthList())
                {
                    // Months are numbered from 1 and items from 0, so month 3 checks item 2.
                    MonthSelector.ItemsSource[month - 1].IsChecked = true;
                }

                foreach (int day in ((ScheduledEveryMonthTask)initTask).GetDaysList())
                {
                    // Day d checks item d - 1. A stored day of 32, which Apply writes for a button
                    // whose content is not a number, checks item 31.
                    DaysSelector.ItemsSource[day - 1].IsChecked = true;
                }

                CheckEveryMonthSettings();
            }

            else if (initTask is ScheduledByIntervalTask)
            {
                // A unit outside these three leaves CbRepeat at its current index.
                switch (((ScheduledByIntervalTask)initTask).Unit)
                {
                    case IntervalUnit.Hours:
                        CbRepeat.SelectedIndex = 4;
                        break;
                    case IntervalUnit.Minutes:
                        CbRepeat.SelectedIndex = 5;
                        break;
                    case IntervalUnit.Seconds:
                        CbRepeat.SelectedIndex = 6;
                        break;
                }

                TbRunInterval.Text = ((ScheduledByIntervalTask)initTask).Interval.ToString();
                // This runs before ChangeRepeatInterval has set _timeUnit for the new index, so it
                // may use the previous unit. The ChangeRepeatInterval call below validates again
                // with the right one.
                CheckRunByIntervalSettings();
            }

            // Shows the panel for the chosen index, sets _timeUnit and the unit label, and reruns
            // the matching check, so CanGoNextPage reflects the loaded task.
            ChangeRepeatInterval();
        }

        public void Apply(ref ScheduledTask outTask)
        {
            // Analytic data is captured before the switch, because every case replaces outTask
            // with a new object; without a source analytic task the id falls back to its default.
            var analyticTask = outTask as AnalyticScheduledTask;
            var analyticId = analyticTask?.AnalyticId ?? Guid.Empty;
            var reportAction = analyticTask?.ReportAction;

            // For an index outside 0 to 6 outTask stays as passed in, yet the start time and flag
            // below are still written to it.
            switch (CbRepeat.SelectedIndex)
            {
                case 0:
                    outTask = new ScheduledOnceOnlyTask(outTask.TaskName, outTask.TaskDescription) { Actions = outTask.Actions };
                    break;

                case 1:
                    var everyMonthTask = new ScheduledEveryMonthTask(outTask.TaskName, outTask.TaskDescription);

                    for (int i = 0; i < MonthSelector.ItemsSource.Count; i++)
                    {
                        // Item i stands for month i + 1, matching the i - 1 mapping in Initialize.
                        if (MonthSelector.ItemsSource[i].IsChecked == true) { everyMonthTask.AddMonth(i + 1); }
                    }

                    foreach (ToggleButton day in DaysSelector.ItemsSource)
                    {
                        if (day.IsChecked == true)
                        {
                            var dayString = day.Content.ToString();
                            int dayInt;
                            // Day numbers come from each button's Content text; content that does
                            // not parse as an integer is stored as day 32.
                            everyMonthTask.AddDay(int.TryParse(dayString, out dayInt) ? dayInt : 32);
                        }
                    }

                    everyMonthTask.Actions = outTask.Actions;
                    outTask = everyMonthTask;
                    break;

                case 2:
                    // int.Parse throws if EveryweekNumBox does not hold an integer.
                    var everyWeekTask = new ScheduledEveryWeekTask(outTask.TaskName, outTask.TaskDescription)
                    {
                        WeekInterval = int.Parse(EveryweekNumBox.Text),
                    };

                    for (var i = 0; i < WeeksSelector.ItemsSource.Count; i++)
                    {
                        if (WeeksSelector.ItemsSource[i].IsChecked == true)
                        {
                            // Item 0 (Monday) gives 1 and item 6 (Sunday) gives 0, matching
                            // DayOfWeek, where Sunday is 0.
                            var day = (i + 1) % 7;

                            everyWeekTask.AddDay((DayOfWeek)day);
                        }
                    }

                    everyWeekTask.Actions = outTask.Actions;
                    outTask = everyWeekTask;
                    break;

                case 3:
                    // int.Parse throws if EverydayNumBox does not hold an integer.
                    var everyDayTask = new ScheduledEveryDayTask(outTask.TaskName, outTask.TaskDescription)
                    {
                        DayInterval = int.Parse(EverydayNumBox.Text),
                    };

                    everyDayTask.Actions = outTask.Actions;
                    outTask = everyDayTask;
                    break;

                case 4:
                    // Cases 4, 5 and 6 build the same task. The unit comes from _timeUnit, which
                    // ChangeRepeatInterval set for the selected index, and uint.Parse throws on
                    // text that is not a non-negative integer.
                    var runhourTask = new ScheduledByIntervalTask(outTask.TaskName, outTask.TaskDescription)
                    {
                        Unit = _timeUnit,
                        Interval = uint.Parse(TbRunInterval.Text),
                    };

                    runhourTask.Actions = outTask.Actions;
                    outTask = runhourTask;
                    break;

                case 5:
                    var runMinuteTask = new ScheduledByIntervalTask(outTask.TaskName, outTask.TaskDescription)
                    {
                        Unit = _timeUnit,
                        Interval = uint.Parse(TbRunInterval.Text),
                    };

                    runMinuteTask.Actions = outTask.Actions;
                    outTask = runMinuteTask;
                    break;

                case 6:
                    var runSecondTask = new ScheduledByIntervalTask(outTask.TaskName, outTask.TaskDescription)
                    {
                        Unit = _timeUnit,
                        Interval = uint.Parse(TbRunInterval.Text),
                    };

                    runSecondTask.Actions = outTask.Actions;
                    outTask = runSecondTask;
                    break;
            }

            // Start time and the run-even-after-time flag are copied onto whichever task the
            // switch produced.
            outTask.LocalStartDateTime = this.StartDateTime.DateTimeLocal;
            outTask.RunEvenAfterTime = RunEventAfteTimeBox.IsChecked == true;

            // The saved analytic id, and the report action when one existed, are put back only if
            // the rebuilt task is analytic. Otherwise the method ends here.
            var scheduledTask = outTask as AnalyticScheduledTask;
            if (scheduledTask == null)
                return;
            scheduledTask.AnalyticId = analyticId;
            if (reportAction != null)
                scheduledTask.ReportAction = reportAction;
        }

        /// <summary>
        /// Every edit of the day count revalidates CanGoNextPage.
        /// </summary>
        private void everydayNumBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            CheckEveryDaySettings();
        }

        /// <summary>
        /// A one-time trigger needs no further input, so Next is enabled whenever the view model is
        /// set.
        /// </summary>
        private void CheckOnceSettings()
        {
            if (_scheduleWizardVm == null)
                return;

            _scheduleWizardVm.CanGoNextPage = true;
        }

        /// <summary>
        /// Only tests that the day count is not empty; the text is not parsed here.
        /// </summary>
        private void CheckEveryDaySettings()
        {
            if (_scheduleWizardVm == null)
                return;

            _scheduleWizardVm.CanGoNextPage = !string.IsNullOrEmpty(EverydayNumBox.Text);
        }

        private void CheckEveryWeekSettings()
        {
            if (_scheduleWizardVm == null)
                return;

            // An empty week interval disables Next.
            if (string.IsNullOrEmpty(EveryweekNumBox.Text))
            {
                _scheduleWizardVm.CanGoNextPage = false;
            }
            else
            {
                // With an interval present, Next is enabled only when at least one weekday is
                // checked; the interval text itself is not parsed.
                var isDaysSelected = false;
                foreach (ToggleButton dayOfWeek in WeeksSelector.ItemsSource)
                {
                    if (dayOfWeek.IsChecked == true)
                    {
                        isDaysSelected = true;
                        break;
                    }
                }

                _scheduleWizardVm.CanGoNextPage = isDaysSelected;
            }
        }

        private void CheckRunByIntervalSettings()
        {
            if (_scheduleWizardVm == null)
                return;

            uint interval;
            // Empty, unparsable or zero text disables Next before any unit conversion is done.
            if (string.IsNullOrEmpty(TbRunInterval.Text) || !uint.TryParse(TbRunInterval.Text, out interval) || interval == 0)
            {
                _scheduleWizardVm.CanGoNextPage = false;
                return;
            }

            // Converted to seconds with _timeUnit: 2 hours gives 7,200 and passes, while 4 seconds
            // fails the minimum of 5.
            uint intervalInSecond;
            if (_timeUnit == IntervalUnit.Minutes)
            {
                intervalInSecond = interval * 60;
            }
            else if (_timeUnit == IntervalUnit.Hours)
            {
                intervalInSecond = interval * 3600;
            }
            else
            {
                intervalInSecond = interval;
            }

            _scheduleWizardVm.CanGoNextPage = intervalInSecond < MaxIntervalSecond && intervalInSecond >= MinIntervalSecond;
        }

        /// <summary>
        /// Next is enabled only when at least one month and at least one day are checked. If the
        /// month selector has no items source, or months are checked but the day selector has none,
        /// the method returns without changing CanGoNextPage.
        /// </summary>
        private void CheckEveryMonthSettings()
        {
            if (MonthSelector.ItemsSource == null)
                return;

            var isChecked1 = false;
            foreach (ToggleButton selectorBoxItem in MonthSelector.ItemsSource)
            {
                if (selectorBoxItem.IsChecked == true)
                {
                    isChecked1 = true;
                    break;
                }
            }

            // With no month checked, day selections do not matter and Next is disabled at once.
            if (!isChecked1)
            {
                if (_scheduleWizardVm != null)
                {
                    _scheduleWizardVm.CanGoNextPage = false;
                }

                return;
            }

            if (DaysSelector.ItemsSource == null)
                return;

            foreach (ToggleButton selectorBoxItem in DaysSelector.ItemsSource)
            {
                if (selectorBoxItem.IsChecked == true)
                {
                    if (_scheduleWizardVm != null)
                    {
                        _scheduleWizardVm.CanGoNextPage = true;
                    }

                    return;
                }
            }

            _scheduleWizardVm.CanGoNextPage = false;
        }

        /// <summary>
        /// Changing the week interval reruns the weekly check, which also needs a checked weekday.
        /// </summary>
        private void everyweekNumBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            CheckEveryWeekSettings();
        }

        /// <summary>
        /// Wired to the week selector in the constructor, so toggling any weekday revalidates the
        /// weekly settings.
        /// </summary>
        private void dayCheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckEveryWeekSettings();
        }

        /// <summary>
        /// Wired to the month selector in the constructor; despite its name it fires on check
        /// changes, not text.
        /// </summary>
        private void monthSelectorBox_TextChanged(object sender, RoutedEventArgs e)
        {
            CheckEveryMonthSettings();
        }

        private void daySelectorBox_TextChanged(object sender, RoutedEventArgs e)
        {
            CheckEveryMonthSettings();
        }

        private void tbRunInterval_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Validation runs first. The warning update is skipped while the combo box shows no
            // selection or WarningTextBlock is still null.
            CheckRunByIntervalSettings();

            if (CbRepeat.SelectionBoxItem == null)
                return;
            if (WarningTextBlock == null)
                return;

            SetVisibilityWarningOfIntervalSecond();
        }

        private void SetVisibilityWarningOfIntervalSecond()
        {
            // Reads the unit from SelectedIndex rather than _timeUnit, because
            // ChangeRepeatInterval calls this method before it updates _timeUnit.
            var isSecond = CbRepeat.SelectedIndex == 6;
            var isMinute = CbRepeat.SelectedIndex == 5;
            var isHour = CbRepeat.SelectedIndex == 4;

            if (!isSecond && !isMinute && !isHour)
            {
                WarningTextBlock.Visibility = Visibility.Hidden;
                return;
            }

            uint intervalInSecond;
            // A failed parse leaves 0, which is below the minimum, so empty or invalid text shows
            // the warning.
            uint.TryParse(TbRunInterval.Text, out intervalInSecond);

            if (isMinute)
            {
                intervalInSecond = intervalInSecond * 60;
            }
            else if (isHour)
            {
                // For example, 15 hours gives 54,000 seconds, inside the range, so the warning
                // stays hidden.
                intervalInSecond = intervalInSecond * 3600;
            }

            var isNormalValue = intervalInSecond >= MinIntervalSecond && intervalInSecond < MaxIntervalSecond;

            WarningTextBlock.Visibility = isNormalValue ? Visibility.Hidden : Visibility.Visible;
        }

        private void OnCbRepeatSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored until Initialize has stored the view model; Initialize calls
            // ChangeRepeatInterval itself once the controls are filled.
            if (_scheduleWizardVm != null)
                ChangeRepeatInterval();
        }

        private void ChangeRepeatInterval()
        {
            // Refreshes the warning first, then shows at most one settings panel for the selected
            // index (none for a one-time task) and runs that index's check. An index outside 0 to
            // 6 changes only the warning.
            SetVisibilityWarningOfIntervalSecond();

            switch (CbRepeat.SelectedIndex)
            {
                case 0:
                    EverydaySettingsPanel.Visibility = Visibility.Collapsed;
                    EveryweekSettingsPanel.Visibility = Visibility.Collapsed;
                    EverymonthSettingsPanel.Visibility = Visibility.Collapsed;
                    ByintervalSettingsPanel.Visibility = Visibility.Collapsed;
                    CheckOnceSettings();
                    break;

                case 1:
                    EverydaySettingsPanel.Visibility = Visibility.Collapsed;
                    EveryweekSettingsPanel.Visibility = Visibility.Collapsed;
                    EverymonthSettingsPanel.Visibility = Visibility.Visible;
                    ByintervalSettingsPanel.Visibility = Visibility.Collapsed;
                    CheckEveryMonthSettings();
                    break;

                case 2:
                    EverydaySettingsPanel.Visibility = Visibility.Collapsed;
                    EveryweekSettingsPanel.Visibility = Visibility.Visible;
                    EverymonthSettingsPanel.Visibility = Visibility.Collapsed;
                    ByintervalSettingsPanel.Visibility = Visibility.Collapsed;
                    CheckEveryWeekSettings();
                    break;

                case 3:
                    EverydaySettingsPanel.Visibility = Visibility.Visible;
                    EveryweekSettingsPanel.Visibility = Visibility.Collapsed;
                    EverymonthSettingsPanel.Visibility = Visibility.Collapsed;
                    ByintervalSettingsPanel.Visibility = Visibility.Collapsed;
                    CheckEveryDaySettings();
                    break;

                case 4:
                    // Cases 4 to 6 share one panel and differ only in _timeUnit and the unit
                    // label. _timeUnit is set before CheckRunByIntervalSettings, which converts
                    // with it.
                    _timeUnit = IntervalUnit.Hours;
                    UnitTextBlock.Text = global::Localization.Strings.Configurator.ScheduleWizardFolder.ScheduleWizardTriggerPage.Hours;
                    ByintervalSettingsPanel.Visibility = Visibility.Visible;
                    EverydaySettingsPanel.Visibility = Visibility.Collapsed;
                    EveryweekSettingsPanel.Visibility = Visibility.Collapsed;
                    EverymonthSettingsPanel.Visibility = Visibility.Collapsed;
                    CheckRunByIntervalSettings();
                    break;

                case 5:
                    UnitTextBlock.Text = global::Localization.Strings.Configurator.ScheduleWizardFolder.ScheduleWizardTriggerPage.Minutes;
                    _timeUnit = IntervalUnit.Minutes;
                    ByintervalSettingsPanel.Visibility = Visibility.Visible;
                    EverydaySettingsPanel.Visibility = Visibility.Collapsed;
                    EveryweekSettingsPanel.Visibility = Visibility.Collapsed;
                    EverymonthSettingsPanel.Visibility = Visibility.Collapsed;
                    CheckRunByIntervalSettings();
                    break;

                case 6:
                    // Seconds need no conversion; CheckRunByIntervalSettings compares the entered
                    // number directly against the 5 to 1,000,000 range.
                    UnitTextBlock.Text = global::Localization.Strings.Configurator.ScheduleWizardFolder.ScheduleWizardTriggerPage.Seconds;
                    _timeUnit = IntervalUnit.Seconds;
                    ByintervalSettingsPanel.Visibility = Visibility.Visible;
                    EverydaySettingsPanel.Visibility = Visibility.Collapsed;
                    EveryweekSettingsPanel.Visibility = Visibility.Collapsed;
                    EverymonthSettingsPanel.Visibility = Visibility.Collapsed;
                    CheckRunByIntervalSettings();
                    break;
            }
        }
    }
}
