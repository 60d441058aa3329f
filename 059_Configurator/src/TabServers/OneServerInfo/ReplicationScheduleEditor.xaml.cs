/*
 * Code-behind for a schedule editor that shows one start time and one duration at a time and
 * copies them to and from the ReplicationSheduler held by the view model. DaysComboBox picks the
 * slot: index -1 is the unnumbered StartTime/MaxDurationInHoursD pair, and index n is pair n+1. A
 * selection change loads that pair into the controls, and edits in those controls write back into
 * the same pair. The check box moves the combo box between index -1 and index 0. A separate
 * handler compares the days and hours boxes and shows a warning when the hours exceed the days
 * times 24.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Gardalor.GUI;

namespace Configurator.TabServers.OneServerInfo
{
    /// <summary>
    /// Interaction logic for ReplicationScheduleEditor.xaml
    /// </summary>
    public partial class ReplicationScheduleEditor
    {
        /// <summary>
        /// True only while DaysComboBox_SelectionChanged fills the controls. Setting
        /// StartTime.Value raises a change event before the duration text is replaced. Without this
        /// flag, that event would write the old day's duration into the newly selected slot.
        /// </summary>
        private bool _isUpdating;
        /// <summary>
        /// Taken from DataContext in OnDataContextChanged. While it is null, both the load method
        /// and the write-back method do nothing.
        /// </summary>
        private ReplicationScheduleEditorVm _replicationScheduleEditorVm;

        public ReplicationScheduleEditor()
        {
            InitializeComponent();

            // Both boxes share one handler because the warning depends on both values together.
            HourTextBox.TextChanged += OnTextBoxTextChanged;
            DaysTextBox.TextChanged += OnTextBoxTextChanged;
        }

        private void IsNotOneShedulerForAllDaysOfWeak_Checked(object sender, RoutedEventArgs e)
        {
            // Guards against DaysComboBox not yet being assigned, as can happen while
            // InitializeComponent is still building the control tree.
            if (DaysComboBox != null)
            {
                // With no selection, SelectionChanged loads the unnumbered
                // StartTime/MaxDurationInHoursD pair.
                DaysComboBox.SelectedIndex = -1;
            }
        }

        private void IsNotOneShedulerForAllDaysOfWeak_Unchecked(object sender, RoutedEventArgs e)
        {
            if (DaysComboBox != null)
            {
                // Index 0 makes SelectionChanged load StartTime1/MaxDurationInHoursD1.
                DaysComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Copies the pair selected by index into the controls. For example, index 2 loads
        /// StartTime3 and MaxDurationInHoursD3. An index above 6 loads nothing, but the flag is
        /// still set and then cleared.
        /// </summary>
        private void DaysComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_replicationScheduleEditorVm == null)
            {
                return;
            }

            var items = _replicationScheduleEditorVm.ReplicationSheduler;

            _isUpdating = true;

            if (DaysComboBox.SelectedIndex < 0)
            {
                StartTime.Value = items.StartTime;
                // Formatted with the invariant culture so that the text uses '.' as the decimal
                // point, which matches the parse in UpdateReplicationSettings; 1.5 hours shows as
                // "1.5".
                MaxDurationInHoursD.Text = items.MaxDurationInHoursD.ToString(CultureInfo.InvariantCulture);
            }
            else if (DaysComboBox.SelectedIndex == 0)
            {
                StartTime.Value = items.StartTime1;
                MaxDurationInHoursD.Text = items.MaxDurationInHoursD1.ToString(CultureInfo.InvariantCulture);
            }
            else if (DaysComboBox.SelectedIndex == 1)
            {
                StartTime.Value = items.StartTime2;
                MaxDurationInHoursD.Text = items.MaxDurationInHoursD2.ToString(CultureInfo.InvariantCulture);
            }
            else if (DaysComboBox.SelectedIndex == 2)
            {
                StartTime.Value = items.StartTime3;
                MaxDurationInHoursD.Text = items.MaxDurationInHoursD3.ToString(CultureInfo.InvariantCulture);
            }
            else if (DaysComboBox.SelectedIndex == 3)
            {
                StartTime.Value = items.StartTime4;
                MaxDurationInHoursD.Text = items.MaxDurationInHoursD4.ToString(CultureInfo.InvariantCulture);
            }
            else if (DaysComboBox.SelectedIndex == 4)
            {
                StartTime.Value = items.StartTime5;
                MaxDurationInHoursD.Text = items.MaxDurationInHoursD5.ToString(CultureInfo.InvariantCulture);
            }
            else if (DaysComboBox.SelectedIndex == 5)
            {
                StartTime.Value = items.StartTime6;
                MaxDurationInHoursD.Text = items.MaxDurationInHoursD6.ToString(CultureInfo.InvariantCulture);
            }
            else if (DaysComboBox.SelectedIndex == 6)
            {
                StartTime.Value = items.StartTime7;
                MaxDurationInHoursD.Text = items.MaxDurationInHoursD7.ToString(CultureInfo.InvariantCulture);
            }

            // Cleared only after both controls are set, so that later user edits are written back
            // again.
            _isUpdating = false;
        }

        /// <summary>
        /// Stores the new view model, then sets the combo box index again from the check box so
        /// that the pair matching the current mode is selected.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Обновляем переменную _replicationScheduleEditorVm
            _replicationScheduleEditorVm = DataContext as ReplicationScheduleEditorVm;

            if (IsNotOneShedulerForAllDaysOfWeak != null)
            {
                if (IsNotOneShedulerForAllDaysOfWeak.IsChecked == true)
                {
                    if (DaysComboBox != null)
                    {
                        DaysComboBox.SelectedIndex = -1;
                    }
                }
                else
                {
                    if (DaysComboBox != null)
                    {
                        DaysComboBox.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Both the time picker and the duration box route to the same write-back.
        /// </summary>
        private void OnStartTimeValueChanged(object sender, EventArgs e)
        {
            UpdateReplicationSettings();
        }

        private void OnMaxDurationInHoursDTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateReplicationSettings();
        }

        /// <summary>
        /// Writes the time picker value and the parsed duration into the pair selected by
        /// DaysComboBox, using the same index mapping as the load. It returns without writing when
        /// there is no view model, when the duration text is empty, or while a load is in progress.
        /// </summary>
        private void UpdateReplicationSettings()
        {
            if (_replicationScheduleEditorVm == null
                || MaxDurationInHoursD.Text == string.Empty
                || _isUpdating)
            {
                return;
            }

            var shed = _replicationScheduleEditorVm.ReplicationSheduler;

            // The text is written with the invariant culture; a partly typed value is not stored.
            double duration;
            // A comma is swapped for a dot, so "1,5" is stored as 1.5. Text that does not parse,
            // such as "-", returns early, and then the start time is not stored either.
            if (!double.TryParse(MaxDurationInHoursD.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out duration))
            {
                return;
            }

            if (DaysComboBox.SelectedIndex < 0)
            {
                // Convert.ToDateTime turns a null Value into DateTime.MinValue.
                shed.StartTime = Convert.ToDateTime(StartTime.Value);
                shed.MaxDurationInHoursD = duration;
            }
            else if (DaysComboBox.SelectedIndex == 0)
            {
                shed.StartTime1 = Convert.ToDateTime(StartTime.Value);
                shed.MaxDurationInHoursD1 = duration;
            }
            else if (DaysComboBox.SelectedIndex == 1)
            {
                shed.StartTime2 = Convert.ToDateTime(StartTime.Value);
                shed.MaxDurationInHoursD2 = duration;
            }
            else if (DaysComboBox.SelectedIndex == 2)
            {
                shed.StartTime3 = Convert.ToDateTime(StartTime.Value);
                shed.MaxDurationInHoursD3 = duration;
            }
            else if (DaysComboBox.SelectedIndex == 3)
            {
                shed.StartTime4 = Convert.ToDateTime(StartTime.Value);
                shed.MaxDurationInHoursD4 = duration;
            }
            else if (DaysComboBox.SelectedIndex == 4)
            {
                shed.StartTime5 = Convert.ToDateTime(StartTime.Value);
                shed.MaxDurationInHoursD5 = duration;
            }
            else if (DaysComboBox.SelectedIndex == 5)
            {
                shed.StartTime6 = Convert.ToDateTime(StartTime.Value);
                shed.MaxDurationInHoursD6 = duration;
            }
            else if (DaysComboBox.SelectedIndex == 6)
            {
                shed.StartTime7 = Convert.ToDateTime(StartTime.Value);
                shed.MaxDurationInHoursD7 = duration;
            }
        }

        /// <summary>
        /// The warning stays as it was until both boxes hold a number.
        /// </summary>
        private void OnTextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            // Days are converted to hours and compared with the hours box. For example, days "1,5"
            // becomes 1.5 × 24 = 36; hours 40 shows the warning, while hours 36 hides it.
            if (string.IsNullOrEmpty(DaysTextBox.Text) || string.IsNullOrEmpty(HourTextBox.Text))
            {
                return;
            }

            // Зачем не понятно - но нужно так. Иначе при введенном дробном числе исключение
            var daytext = DaysTextBox.Text.Replace(',', '.');
            var hourtext = HourTextBox.Text.Replace(',', '.');

            double d, h;
            if (!double.TryParse(daytext, NumberStyles.Float, CultureInfo.InvariantCulture, out d)
                || !double.TryParse(hourtext, NumberStyles.Float, CultureInfo.InvariantCulture, out h))
            {
                return;
            }

            // Converts days to hours so that both sides use the same unit.
            d *= 24.0;

            // Equal values count as fitting, so the warning border and text are hidden.
            if (d >= h)
            {
                Border.BorderThickness = new Thickness(0);
                TextBlock.Visibility = Visibility.Hidden;
            }
            else
            {
                Border.BorderThickness = new Thickness(1);
                TextBlock.Visibility = Visibility.Visible;
            }
        }
    }
}
