using System;
using System.Globalization;
using System.Windows.Controls;

namespace GUISDK
{
    /// <summary>
    /// Picks a local date and time: a calendar date and a time typed as HH:mm.
    /// </summary>
    public class McDateTimeSelector : StackPanel
    {
        private readonly DatePicker _date = new DatePicker();
        private readonly TextBox _time = new TextBox { Width = 60, Margin = new System.Windows.Thickness(4, 0, 0, 0) };

        public McDateTimeSelector()
        {
            Orientation = Orientation.Horizontal;
            Children.Add(_date);
            Children.Add(_time);
            DateTimeLocal = DateTime.Now;
        }

        /// <summary>
        /// A time that does not read as HH:mm counts as midnight.
        /// </summary>
        public DateTime DateTimeLocal
        {
            get
            {
                DateTime date = (_date.SelectedDate ?? DateTime.Today).Date;
                return DateTime.TryParseExact(_time.Text, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime time)
                    ? DateTime.SpecifyKind(date + time.TimeOfDay, DateTimeKind.Local)
                    : DateTime.SpecifyKind(date, DateTimeKind.Local);
            }
            set
            {
                _date.SelectedDate = value.Date;
                _time.Text = value.ToString("HH:mm", CultureInfo.InvariantCulture);
            }
        }
    }
}
