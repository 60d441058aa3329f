using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Gardalor.GUI.Mail
{
    /// <summary>The dialog that edits an SMTP server's settings (its view model's fields); ShowDialog gives true for OK.</summary>
    public class SmtpServerSettingsWindow : DialogWindow
    {
        public SmtpServerSettingsWindow(SmtpServerSettingsWindowViewModel viewModel)
        {
            Title = Localization.Strings.GUI.SmtpServerSettingsWindow.Title;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            Owner = GUIcommon.FindActiveWindow();
            DataContext = viewModel;
            var password = new PasswordBox { Password = viewModel.Password ?? string.Empty };
            password.PasswordChanged += (sender, args) => viewModel.Password = password.Password;
            var fields = new Grid();
            fields.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            fields.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(220) });
            AddRow(fields, Localization.Strings.GUI.SmtpServerSettingsWindow.Host, Bound(new TextBox(), TextBox.TextProperty, nameof(viewModel.Host)));
            AddRow(fields, Localization.Strings.GUI.SmtpServerSettingsWindow.Port, Bound(new TextBox(), TextBox.TextProperty, nameof(viewModel.Port)));
            AddRow(fields, Localization.Strings.GUI.SmtpServerSettingsWindow.UserName, Bound(new TextBox(), TextBox.TextProperty, nameof(viewModel.UserName)));
            AddRow(fields, Localization.Strings.GUI.SmtpServerSettingsWindow.Password, password);
            AddRow(fields, Localization.Strings.GUI.SmtpServerSettingsWindow.EnableSsl, Bound(new CheckBox(), ToggleButtonIsChecked, nameof(viewModel.EnableSsl)));
            DialogContent = fields;
        }

        private static DependencyProperty ToggleButtonIsChecked => System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty;

        private static FrameworkElement Bound(FrameworkElement element, DependencyProperty property, string path)
        {
            element.SetBinding(property, new Binding(path) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            element.Margin = new Thickness(4);
            return element;
        }

        private static void AddRow(Grid grid, string caption, FrameworkElement field)
        {
            int row = grid.RowDefinitions.Count;
            grid.RowDefinitions.Add(new RowDefinition());
            var label = new TextBlock { Text = caption, Margin = new Thickness(4), VerticalAlignment = VerticalAlignment.Center };
            Grid.SetRow(label, row);
            Grid.SetRow(field, row);
            Grid.SetColumn(field, 1);
            grid.Children.Add(label);
            grid.Children.Add(field);
        }
    }
}
