using System;
using System.Globalization;
using System.Windows.Controls;

namespace Gardalor.GUI
{
    /// <summary>
    /// Picks a time of day typed as HH:mm; Value is null while the text is no such time.
    /// ValueChanged is raised when the typed text changes the value.
    /// </summary>
    public class McDateTimePicker : TextBox
    {
        private DateTime? _value;

        public event EventHandler ValueChanged;

        public McDateTimePicker()
        {
            TextChanged += (sender, args) =>
            {
                DateTime? parsed = DateTime.TryParseExact(Text, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime time)
                    ? time
                    : (DateTime?)null;
                if (parsed != _value)
                {
                    _value = parsed;
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            };
        }

        public DateTime? Value
        {
            get { return _value; }
            set { Text = value?.ToString("HH:mm", CultureInfo.InvariantCulture) ?? string.Empty; }
        }
    }
}
