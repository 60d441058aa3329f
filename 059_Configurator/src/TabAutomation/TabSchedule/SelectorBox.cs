using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Configurator.TabAutomation.TabSchedule
{
    /// <summary>
    /// A row of toggle buttons to pick months (1 to 12), days of a month (1 to 31 and the last day) or
    /// days of the week (Monday first); CheckedChangeCommand hears every toggle.
    /// </summary>
    public class SelectorBox : WrapPanel
    {
        public enum SelectorBoxContent
        {
            Months,
            DaysOfMonth,
            DaysOfWeek
        }

        private SelectorBoxContent _content;

        public List<ToggleButton> ItemsSource { get; } = new List<ToggleButton>();

        public RoutedEventHandler CheckedChangeCommand { get; set; }

        public SelectorBoxContent Content
        {
            get => _content;
            set
            {
                _content = value;
                Fill();
            }
        }

        private void Fill()
        {
            ItemsSource.Clear();
            Children.Clear();
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            var captions = new List<string>();
            switch (_content)
            {
                case SelectorBoxContent.Months:
                    for (int month = 1; month <= 12; month++)
                        captions.Add(format.GetAbbreviatedMonthName(month));
                    break;
                case SelectorBoxContent.DaysOfMonth:
                    for (int day = 1; day <= 31; day++)
                        captions.Add(day.ToString(CultureInfo.InvariantCulture));
                    captions.Add(global::Localization.Strings.Configurator.ScheduleWizardFolder.ScheduleWizardTriggerPage.LastDay);
                    break;
                case SelectorBoxContent.DaysOfWeek:
                    for (int day = 1; day <= 7; day++)
                        captions.Add(format.GetAbbreviatedDayName((System.DayOfWeek)(day % 7)));
                    break;
            }

            foreach (string caption in captions)
            {
                var button = new ToggleButton { Content = caption, MinWidth = 32, Margin = new Thickness(1) };
                button.Checked += OnCheckedChanged;
                button.Unchecked += OnCheckedChanged;
                ItemsSource.Add(button);
                Children.Add(button);
            }
        }

        private void OnCheckedChanged(object sender, RoutedEventArgs e)
        {
            CheckedChangeCommand?.Invoke(sender, e);
        }
    }
}
