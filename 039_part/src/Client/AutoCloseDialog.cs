using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

/// <summary>
/// A message dialog that closes itself after the given number of seconds (counting down on its OK
/// button); OK or the countdown's end gives true, the other button false.
/// </summary>
internal class AutoCloseDialog : Window
{
    private readonly Button _okButton;
    private readonly string _okText;
    private readonly DispatcherTimer _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
    private int _secondsLeft;

    public AutoCloseDialog(string title, UIElement content, Icon icon, int seconds, bool topmost, string okText, string noText, bool showNoButton)
    {
        Title = title;
        Topmost = topmost;
        SizeToContent = SizeToContent.WidthAndHeight;
        WindowStartupLocation = WindowStartupLocation.CenterScreen;
        Icon = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        _okText = okText;
        _secondsLeft = seconds;
        _okButton = new Button { Margin = new Thickness(4), MinWidth = 80, IsDefault = true };
        _okButton.Click += (sender, e) => DialogResult = true;
        var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
        buttons.Children.Add(_okButton);
        if (showNoButton)
        {
            var noButton = new Button { Content = noText, Margin = new Thickness(4), MinWidth = 80, IsCancel = true };
            buttons.Children.Add(noButton);
        }
        var panel = new StackPanel { Margin = new Thickness(12) };
        panel.Children.Add(content);
        panel.Children.Add(buttons);
        Content = panel;
        UpdateOkText();
        _timer.Tick += OnTick;
        Loaded += (sender, e) => _timer.Start();
        Closed += (sender, e) => _timer.Stop();
    }

    private void OnTick(object sender, EventArgs e)
    {
        _secondsLeft--;
        if (_secondsLeft <= 0)
        {
            DialogResult = true;
            return;
        }
        UpdateOkText();
    }

    private void UpdateOkText()
    {
        _okButton.Content = _okText + " (" + _secondsLeft + ")";
    }
}
