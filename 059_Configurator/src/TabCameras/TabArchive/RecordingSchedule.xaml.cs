/*
 * Edits a weekly recording schedule as a WPF control with seven DayActiveIntervalSelector rows
 * (weekday 0–6), a legend of the three statuses, and a grid of time labels. On the first Loaded
 * with a RecordingScheduleVm as DataContext, Initialize builds the rows, menus and legend from
 * vm.InitialWeekIntervals, or from an all-Active week when that is null. It then hands the shared
 * WeekIntervals and the control itself to the view model. Each row's OnChanged writes that day
 * back into the shared WeekIntervals, using the weekday index kept in the row's Tag. Dispose
 * detaches the rows and drops the schedule.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;
using Gardalor.Config;
using Gardalor.GUI;
using GUISDK;
using GUISDK.Themes;
using Localization.Strings.Configurator;
using Cursors = System.Windows.Input.Cursors;

namespace Configurator.TabCameras.TabArchive
{
    /// <summary>
    /// RecordingSchedule.xaml
    /// </summary>
    public partial class RecordingSchedule : UserControl, IDisposable
    {
        /// <summary>
        /// Status picked in the legend. Initialize highlights the legend border equal to it, and
        /// pnl_MouseDown pushes it to every row's ActiveStatus.
        /// </summary>
        protected SelectedStatus selectedStatus;
        /// <summary>
        /// The week the rows write into. It is either the view model's initial object itself or a
        /// week built in Initialize, and it is handed to the view model as
        /// ResultSheduleWeekIntervals.
        /// </summary>
        private WeekIntervals _resultSheduleWeekIntervals;

        public RecordingSchedule()
        {
            InitializeComponent();
            // Loaded can fire again when the control is re-added to the visual tree, so OnLoaded
            // must tolerate repeats.
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as RecordingScheduleVm;
            if (vm == null)
                return;

            var recordingSchedule = vm.InitialWeekIntervals;
            // The empty-days check builds rows, menus and legend only on the first load. Later
            // loads only re-hand the same week and view to the view model.
            if (days.Count == 0)
                Initialize(recordingSchedule);
            vm.ResultSheduleWeekIntervals = _resultSheduleWeekIntervals;
            vm.RecordingScheduleView = this;
        }

        /// <summary>
        /// One label per status, shared by the row menu items and the legend text. Any other status
        /// value gets an empty string.
        /// </summary>
        private string GetStringBySelectedStatus(SelectedStatus selectedStatus)
        {
            switch (selectedStatus)
            {
                case SelectedStatus.Active:
                    return Localization.Strings.Configurator.ChannelSettingsEditor.RecordAlwaysOn;
                case SelectedStatus.Motion:
                    return Localization.Strings.Configurator.ChannelSettingsEditor.MdAndManualMode;
                case SelectedStatus.Off:
                    return Localization.Strings.Configurator.ChannelSettingsEditor.OnlyManualMode;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Exceptions are shown in an error box, not rethrown. A failure partway can leave some
        /// rows or legend entries already added.
        /// </summary>
        private void Initialize(WeekIntervals weekIntervals)
        {
            SetWidth();
            try
            {
                // The order of this list sets the order of the fill items in each row menu and of
                // the legend entries.
                List<SelectedStatus> selectedStatus = new List<SelectedStatus>() { SelectedStatus.Active, SelectedStatus.Motion, SelectedStatus.Off };

                if (weekIntervals == null)
                {
                    _resultSheduleWeekIntervals = new WeekIntervals();
                    for (int weekIndex = 0; weekIndex < 7; weekIndex++)
                    {
                        // With no schedule given, each day is split into daySelector.Cnt equal
                        // slots from StandartDay, all Active.
                        DateTime day = DayIntervals.StandartDay;
                        var daySelector = new DayActiveIntervalSelector();

                        _resultSheduleWeekIntervals.IsAllDaysOfWeekEqual = false;
                        // Slot i covers minutes 1440*i/Cnt to 1440*(i+1)/Cnt, computed in double.
                        // For Cnt 48, slot 0 spans 0–30 and slot 47 spans 1410–1440, which ends a
                        // full day after StandartDay.
                        for (int i = 0, count = daySelector.Cnt; i < count; i++)
                        {
                            _resultSheduleWeekIntervals.GetDay(weekIndex).AddInterval(day.AddMinutes(1440d * i / count), day.AddMinutes(1440d * (i + 1) / count), SelectedStatus.Active);
                        }

                        // Tag holds the weekday index. OnChanged and the menu handlers find the
                        // row and the day in the week through it.
                        daySelector.DayTranscription = DayActiveIntervalSelector.DaysTranscription.GetTranscriptionByIndex(weekIndex);
                        // A NaN Width lets WPF size the row automatically.
                        daySelector.Width = Double.NaN;
                        daySelector.Tag = weekIndex;
                        daySelector.ActiveStatus = SelectedStatus.Off;
                        daySelector.DefaultStatus = SelectedStatus.Off;
                        daySelector.SelectedInterval = _resultSheduleWeekIntervals.GetDay(weekIndex);
                        days.Add(daySelector);
                        // The handler is attached only after SelectedInterval has been set, so the
                        // first assignment runs without it.
                        daySelector.OnChanged += dayActiveIntervalSelector_OnChanged;
                        DayActiveIntervalSelectorsPanel.Children.Add(daySelector);
                    }
                }
                else
                {
                    // The view model's object is used as is, so row edits change
                    // vm.InitialWeekIntervals' instance too.
                    _resultSheduleWeekIntervals = weekIntervals;
                    for (int weekIndex = 0; weekIndex < 7; weekIndex++)
                    {
                        var daySelector = new DayActiveIntervalSelector();
                        daySelector.DayTranscription = DayActiveIntervalSelector.DaysTranscription.GetTranscriptionByIndex(weekIndex);
                        daySelector.Width = Double.NaN;
                        daySelector.Tag = weekIndex;
                        daySelector.ActiveStatus = SelectedStatus.Off;
                        daySelector.DefaultStatus = SelectedStatus.Off;
                        daySelector.SelectedInterval = _resultSheduleWeekIntervals.GetDay(weekIndex);
                        days.Add(daySelector);
                        daySelector.OnChanged += dayActiveIntervalSelector_OnChanged;
                        DayActiveIntervalSelectorsPanel.Children.Add(daySelector);
                    }
                }

                // Each row menu holds three fill items, one per status, then a separator, then
                // seven copy-from-day items.
                for (var index = 0; index < 7; index++)
                {
                    var menuItems = new List<Control>();
                    var day = days[index];
                    foreach (var st in selectedStatus)
                    {
                        var mi = new MenuItem
                        {
                            Padding = new Thickness(2),
                            Foreground = StyleDictionary.DarkGrayBrush,
                            FontSize = StyleDictionary.Configurator14FontSize,
                            Header = GetStringBySelectedStatus(st),
                            Tag = index
                        };
                        // Each click handler captures its own status through this local.
                        var st1 = st;
                        mi.Click += delegate(object sender, RoutedEventArgs e)
                        {
                            try
                            {
                                // The target row index is read from the Tag of the MenuItem that
                                // AncestorHelper finds. If none is found, the click does nothing.
                                var parent = GUISDK.Helpers.AncestorHelper.FindAncestor<MenuItem>(sender as DependencyObject);
                                if (parent != null)
                                {
                                    var i = (int)parent.Tag;
                                    DateTime d = DayIntervals.StandartDay;
                                    var newIntervals = new DayIntervals();
                                    // The row is refilled with its own Cnt equal slots, all set to
                                    // the chosen status. For Cnt 24 that gives 24 one-hour slots.
                                    for (int j = day.Cnt, count = 0; count < j; count++)
                                    {
                                        newIntervals.AddInterval(d.AddMinutes(1440d * count / j), d.AddMinutes(1440d * (count + 1) / j), st1);
                                    }

                                    // A new DayIntervals instance replaces the row's current one.
                                    days[i].SelectedInterval = newIntervals;
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBoxWindow.Error(ex.ToString());
                            }
                        };
                        menuItems.Add(mi);
                    }

                    var separator = new Separator();
                    separator.Margin = new Thickness(5, 0, 2, 0);
                    menuItems.Add(separator);

                    for (int i = 0; i < 7; i++)
                    {
                        // w keeps this iteration's source day. The for-loop variable i is one
                        // variable shared by all closures and would read 7 once the loop ends.
                        int w = i;
                        var mi2 = new MenuItem
                        {
                            Padding = new Thickness(2),
                            Foreground = StyleDictionary.DarkGrayBrush,
                            FontSize = 14
                        };
                        // The header names the source day, and i only runs 0–6.
                        switch (i)
                        {
                            case 0:
                                mi2.Header = RecordingShedule.CopyFrom0;
                                break;
                            case 1:
                                mi2.Header = RecordingShedule.CopyFrom1;
                                break;
                            case 2:
                                mi2.Header = RecordingShedule.CopyFrom2;
                                break;
                            case 3:
                                mi2.Header = RecordingShedule.CopyFrom3;
                                break;
                            case 4:
                                mi2.Header = RecordingShedule.CopyFrom4;
                                break;
                            case 5:
                                mi2.Header = RecordingShedule.CopyFrom5;
                                break;
                            case 6:
                                mi2.Header = RecordingShedule.CopyFrom6;
                                break;

                        }
                        // Tag is the target row, and w is the source day.
                        mi2.Tag = index;
                        // Copying a day onto itself is offered but disabled.
                        if (w == index)
                        {
                            mi2.IsEnabled = false;
                        }
                        mi2.Click += delegate(object sender, RoutedEventArgs e)
                        {
                            var parent = GUISDK.Helpers.AncestorHelper.FindAncestor<MenuItem>(sender as DependencyObject);
                            if (parent != null)
                            {
                                var i1 = (int)parent.Tag;
                                DateTime d = DayIntervals.StandartDay;

                                // The target's current DayIntervals is overwritten in place with
                                // the source day's from, to and status lists. The same instance is
                                // then assigned back to the row.
                                DayIntervals intervals = days[i1].SelectedInterval;
                                intervals.SetAllIntervals(days[w].SelectedInterval.GetAllFrom(), days[w].SelectedInterval.GetAllTo(), days[w].SelectedInterval.GetAllSelectedStatus());
                                days[i1].SelectedInterval = intervals;
                            }
                        };
                        menuItems.Add(mi2);
                    }

                    // The list becomes the row's own context menu.
                    day.SetMenuItems(menuItems);
                }

                // One bordered legend entry is made per status. The status is stored in the Tag of
                // the border, panel, swatch and text, and pnl_MouseDown matches on it.
                foreach (var st in selectedStatus)
                {
                    var border = new Border();
                    border.BorderThickness = new Thickness(1);
                    border.Tag = st;
                    border.Padding = new Thickness(3);
                    border.CornerRadius = new CornerRadius(2);
                    // Only the border matching the current selectedStatus starts blue; the others
                    // are grey.
                    if (this.selectedStatus == st)
                    {
                        border.BorderBrush = StyleDictionary.BlueBrush;
                    }
                    else
                    {

                        border.BorderBrush = StyleDictionary.DisabledGrayBrush;
                    }
                    border.Margin = new Thickness(0, 0, 20, 0);
                    borders.Add(border);

                    var pnl = new StackPanel();
                    pnl.Orientation = Orientation.Horizontal;
                    pnl.MouseDown += pnl_MouseDown;
                    pnl.Tag = st;
                    pnl.Cursor = Cursors.Hand;
                    pnl.Margin = new Thickness(3);

                    var rect = new Rectangle()
                    {
                        Width = 60,
                        Fill = DayActiveIntervalSelector.GetColor(st, false),
                        Stroke = StyleDictionary.DisabledGrayBrush,
                        Tag = st
                    };

                    var tb = new TextBlock
                    {
                        Margin = new Thickness(5, 0, 5, 0),
                        Style = StyleDictionary.BodyTextTextBlockStyle,
                        TextAlignment = TextAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center,
                        Text = GetStringBySelectedStatus(st),
                        Tag = st
                    };
                    pnl.Children.Add(rect);
                    pnl.Children.Add(tb);
                    border.Child = pnl;
                    LegendPanel.Children.Add(border);
                }
            }
            catch (Exception ex)
            {
                MessageBoxWindow.Error(ex.ToString());
            }

        }

        /// <summary>
        /// The control is sized to the primary screen width minus 80 when that is positive;
        /// otherwise Width is left unchanged. A failed read is reported without stopping
        /// initialization.
        /// </summary>
        private void SetWidth()
        {
            try
            {
                if (SystemParameters.PrimaryScreenWidth - 80 > 0)
                {
                    Width = SystemParameters.PrimaryScreenWidth - 80;
                }
            }
            catch (Exception ex)
            {
                MessageBoxWindow.Error("Fail read SystemParameters PrimaryScreenWidth", ex, false);
            }
        }

        /// <summary>
        /// Copies the row's current SelectedInterval into the shared week at the row's Tag index.
        /// After Dispose has nulled the week, changes are ignored.
        /// </summary>
        private void dayActiveIntervalSelector_OnChanged(object sender, EventArgs e)
        {
            if (sender is DayActiveIntervalSelector && _resultSheduleWeekIntervals != null)
            {
                _resultSheduleWeekIntervals.SetInterval((int)(sender as DayActiveIntervalSelector).Tag, (sender as DayActiveIntervalSelector).SelectedInterval);
            }
        }

        /// <summary>
        /// The clicked legend panel's Tag picks the status. The matching border turns blue and its
        /// status goes to every row's ActiveStatus, and every other border turns grey.
        /// </summary>
        private void pnl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is FrameworkElement)
            {
                foreach (var b in borders)
                {
                    if (b.Tag is SelectedStatus && (SelectedStatus)b.Tag == (SelectedStatus)((sender as FrameworkElement).Tag))
                    {
                        selectedStatus = (SelectedStatus)b.Tag;
                        b.BorderBrush = StyleDictionary.BlueBrush;
                        foreach (var day in days)
                        {
                            day.ActiveStatus = selectedStatus;
                        }
                    }
                    else
                    {
                        b.BorderBrush = StyleDictionary.DisabledGrayBrush;
                    }
                }
            }
        }

        /// <summary>
        /// Legend borders, in the same order as the statuses.
        /// </summary>
        private List<Border> borders = new List<Border>();
        /// <summary>
        /// Rows in weekday order, so list index equals the Tag index and the WeekIntervals day
        /// index.
        /// </summary>
        private List<DayActiveIntervalSelector> days = new List<DayActiveIntervalSelector>();

        private void guardTimeGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateGuardTimeGrid();
        }

        /// <summary>
        /// The label grid is cleared, then refilled with Columns labels. It gets 3 columns below
        /// 300 px of actual width, 6 below 600, else 12. Label i is StandartDay plus i/Columns*24
        /// hours in HH:mm format: 0, 8 and 16 hours for 3 columns, and 0, 2, …, 22 hours for 12.
        /// </summary>
        private void UpdateGuardTimeGrid()
        {
            GuardTimeGrid.Children.Clear();
            if (GuardTimeGrid.ActualWidth < 300)
            {
                GuardTimeGrid.Columns = 3;
            }
            else if (GuardTimeGrid.ActualWidth < 600)
            {
                GuardTimeGrid.Columns = 6;
            }
            else
            {
                GuardTimeGrid.Columns = 12;
            }
            for (var i = 0; i < GuardTimeGrid.Columns; i++)
            {
                var tb = new TextBlock
                {
                    Style = StyleDictionary.SmallBodyTextTextBlockStyle,
                    Text = DayIntervals.StandartDay.AddHours((double)i/GuardTimeGrid.Columns*24).ToString("HH:mm"),
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = VerticalAlignment.Center
                };

                GuardTimeGrid.Children.Add(tb);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateGuardTimeGrid();
        }

        /// <summary>
        /// The finalizer calls Dispose. A second Dispose only loops over the already cleared lists.
        /// </summary>
        ~RecordingSchedule()
        {
            Dispose();
        }

        /// <summary>
        /// Unhooks and disposes each row, empties both lists, and nulls the week so late OnChanged
        /// calls do nothing. The view model keeps its own references.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (days != null)
                {
                    foreach (var d in days)
                    {
                        d.OnChanged -= dayActiveIntervalSelector_OnChanged;
                        d.Dispose();
                    }
                    days.Clear();
                }

                if (borders != null)
                {
                    borders.Clear();
                }

                _resultSheduleWeekIntervals = null;
            }
            catch (Exception ex)
            {
                MessageBoxWindow.Error(ex.ToString());
            }
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateGuardTimeGrid();
        }
    }

    /// <summary>
    /// Shows the slider unless export mode is on. Otherwise it is shown when motion-detection
    /// recording is off, plan-based recording is on, or the performance flag is on. values[0] is
    /// the motion-detection flag, values[1] the plan flag, and the last value is export mode. For
    /// [true, false, false], export is false but the md flag is true with no plan, so the result is
    /// Collapsed. Wrong types or too few values also give Collapsed.
    /// </summary>
    class RecordParamsToSliderVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, 
            object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                var mdWithRecord = (bool)values[0];
                var planBasedRecordEnabled = (bool)values[1];
                var performanceSliderEnabled = false;
                // With exactly three values, index 2 is the export flag, so the performance flag
                // is read only when four or more values are bound.
                if (values.Length > 3)
                {
                    performanceSliderEnabled = (bool)values[2];
                }
                var exportMode = (bool)values[values.Length - 1];
                return !exportMode && (!mdWithRecord || planBasedRecordEnabled || performanceSliderEnabled)
                    ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception)
            {
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Conversion is one way only.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, 
            object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
