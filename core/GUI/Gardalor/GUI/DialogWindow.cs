using System.Windows;
using System.Windows.Controls;

namespace Gardalor.GUI
{
    /// <summary>
    /// A dialog showing a control above OK and Cancel; ShowDialog gives true for OK.
    /// </summary>
    public class DialogWindow : Window
    {
        private readonly ContentControl _body = new ContentControl();
        private readonly Button _cancel = new Button { Content = Localization.Strings.GUISDK.WindowPresenter.Cancel, IsCancel = true, MinWidth = 80, Margin = new Thickness(4) };

        public DialogWindow()
        {
            var ok = new Button { Content = Localization.Strings.GUISDK.WindowPresenter.Ok, IsDefault = true, MinWidth = 80, Margin = new Thickness(4) };
            ok.Click += (sender, args) => DialogResult = true;
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(_cancel);
            var panel = new DockPanel { Margin = new Thickness(8) };
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(_body);
            base.Content = panel;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        /// <param name="owner">An element of the window the dialog opens over.</param>
        public DialogWindow(DependencyObject owner, string caption, object content) : this()
        {
            Owner = owner as Window ?? Window.GetWindow(owner);
            Title = caption;
            DialogContent = content;
        }

        public bool IsCancelButtonVisible
        {
            get => _cancel.Visibility == Visibility.Visible;
            set => _cancel.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>Shows the control above the buttons.</summary>
        public void AddWindowContent(object content)
        {
            DialogContent = content;
        }

        /// <summary>The control shown above the buttons.</summary>
        public object DialogContent
        {
            get => _body.Content;
            set => _body.Content = value;
        }
    }
}
