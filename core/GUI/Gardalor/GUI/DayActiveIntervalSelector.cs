using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Gardalor.Config;

namespace Gardalor.GUI
{
    /// <summary>
    /// One day of a weekly schedule as Cnt equal slots; a click (or a drag) gives the slots under the
    /// mouse the active status. SelectedInterval holds the day's intervals, one per slot.
    /// </summary>
    public class DayActiveIntervalSelector : UserControl, IDisposable
    {
        private readonly UniformGrid _slots = new UniformGrid { Rows = 1 };
        private readonly TextBlock _dayName = new TextBlock { Width = 40 };
        private DayIntervals _selectedInterval = new DayIntervals();

        public DayActiveIntervalSelector()
        {
            _slots.Columns = Cnt;
            var panel = new DockPanel();
            DockPanel.SetDock(_dayName, Dock.Left);
            panel.Children.Add(_dayName);
            panel.Children.Add(_slots);
            Content = panel;
            Height = 20;
        }

        /// <summary>Raised when the user changes a slot.</summary>
        public event EventHandler OnChanged;

        /// <summary>The number of slots of the day (half an hour each).</summary>
        public int Cnt => 48;

        public string DayTranscription
        {
            get => _dayName.Text;
            set => _dayName.Text = value;
        }

        /// <summary>The status a click gives a slot.</summary>
        public SelectedStatus ActiveStatus { get; set; }

        /// <summary>The status of a slot no interval covers.</summary>
        public SelectedStatus DefaultStatus { get; set; }

        public DayIntervals SelectedInterval
        {
            get => _selectedInterval;
            set
            {
                _selectedInterval = value ?? new DayIntervals();
                Redraw();
            }
        }

        /// <summary>The day's context menu (copy the day, copy from another day...).</summary>
        public void SetMenuItems(System.Collections.Generic.IEnumerable<Control> menuItems)
        {
            var menu = new ContextMenu();
            foreach (Control item in menuItems)
            {
                menu.Items.Add(item);
            }

            ContextMenu = menu;
        }

        /// <summary>Lets go of the day's slots and menu.</summary>
        public void Dispose()
        {
            _slots.Children.Clear();
            ContextMenu = null;
        }

        public static Brush GetColor(SelectedStatus status, bool isHighlighted)
        {
            switch (status)
            {
                case SelectedStatus.Active:
                    return isHighlighted ? Brushes.LimeGreen : Brushes.Green;
                case SelectedStatus.Motion:
                    return isHighlighted ? Brushes.Gold : Brushes.Orange;
                default:
                    return isHighlighted ? Brushes.Silver : Brushes.Gray;
            }
        }

        private void Redraw()
        {
            _slots.Children.Clear();
            for (int slot = 0; slot < Cnt; slot++)
            {
                int slotIndex = slot;
                var rectangle = new Rectangle { Fill = GetColor(StatusOf(slot), false), Stroke = Brushes.Black, StrokeThickness = 0.5 };
                rectangle.MouseLeftButtonDown += (sender, e) => SetSlot(slotIndex);
                rectangle.MouseEnter += (sender, e) =>
                {
                    if (e.LeftButton == MouseButtonState.Pressed)
                        SetSlot(slotIndex);
                };
                _slots.Children.Add(rectangle);
            }
        }

        private DateTime SlotStart(int slot) => DayIntervals.StandartDay.AddMinutes(1440d * slot / Cnt);

        private SelectedStatus StatusOf(int slot)
        {
            var start = SlotStart(slot);
            var from = _selectedInterval.GetAllFrom();
            var to = _selectedInterval.GetAllTo();
            var statuses = _selectedInterval.GetAllSelectedStatus();
            for (int i = 0; i < from.Count; i++)
            {
                if (from[i] <= start && start < to[i])
                    return statuses[i];
            }

            return DefaultStatus;
        }

        private void SetSlot(int slot)
        {
            var from = _selectedInterval.GetAllFrom();
            var to = _selectedInterval.GetAllTo();
            var statuses = _selectedInterval.GetAllSelectedStatus();
            var start = SlotStart(slot);
            int index = from.FindIndex(time => time == start);
            if (index >= 0)
            {
                statuses[index] = ActiveStatus;
            }
            else
            {
                from.Add(start);
                to.Add(SlotStart(slot + 1));
                statuses.Add(ActiveStatus);
            }

            _selectedInterval.SetAllIntervals(from, to, statuses);
            ((Rectangle)_slots.Children[slot]).Fill = GetColor(ActiveStatus, false);
            OnChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The days' short names, Monday first.</summary>
        public static class DaysTranscription
        {
            public static string GetTranscriptionByIndex(int dayIndex)
            {
                return CultureInfo.CurrentUICulture.DateTimeFormat.AbbreviatedDayNames[(dayIndex + 1) % 7];
            }
        }
    }
}
