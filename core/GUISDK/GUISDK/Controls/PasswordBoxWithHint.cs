using System.Windows;
using System.Windows.Controls;

namespace GUISDK.Controls
{
    /// <summary>
    /// A password box that shows a hint while it is empty; Password reads and writes the typed text.
    /// </summary>
    public class PasswordBoxWithHint : UserControl
    {
        private readonly PasswordBox _passwordBox = new PasswordBox();
        private readonly TextBlock _hint = new TextBlock { IsHitTestVisible = false, Opacity = 0.5, Margin = new Thickness(3, 1, 0, 0) };

        public PasswordBoxWithHint()
        {
            var grid = new Grid();
            grid.Children.Add(_passwordBox);
            grid.Children.Add(_hint);
            Content = grid;
            _passwordBox.PasswordChanged += (sender, args) => UpdateHint();
        }

        public string Hint
        {
            get { return _hint.Text; }
            set { _hint.Text = value; }
        }

        public string Password
        {
            get { return _passwordBox.Password; }
            set
            {
                _passwordBox.Password = value ?? string.Empty;
                UpdateHint();
            }
        }

        private void UpdateHint()
        {
            _hint.Visibility = string.IsNullOrEmpty(_passwordBox.Password) ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
