using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using GUISDK.Styles;

namespace GUISDK.Controls
{
    /// <summary>
    /// The program's window: above its content a bar with a back button and a second header, shown while
    /// the content is in a nested mode (see <see cref="ShowBackButtonWithSecondHeader"/>); Back is raised
    /// when the user leaves it. With <see cref="WindowStyleDependencyObject.MinimizeEnabledProperty"/> off
    /// the window does not stay minimized.
    /// </summary>
    public class McStyledWindow : Window
    {
        public static readonly DependencyProperty SecondHeaderProperty =
            DependencyProperty.Register(nameof(SecondHeader), typeof(string), typeof(McStyledWindow));

        public static readonly DependencyProperty IsBackButtonVisibleProperty =
            DependencyProperty.Register(nameof(IsBackButtonVisible), typeof(bool), typeof(McStyledWindow));

        public McStyledWindow()
        {
            var bar = new FrameworkElementFactory(typeof(StackPanel));
            bar.SetValue(DockPanel.DockProperty, Dock.Top);
            bar.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            bar.SetBinding(VisibilityProperty, TemplateBinding(nameof(IsBackButtonVisible), new BooleanToVisibilityConverter()));
            var back = new FrameworkElementFactory(typeof(Button));
            back.SetValue(ContentControl.ContentProperty, "\u2190");
            back.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((sender, args) => GoBack()));
            var header = new FrameworkElementFactory(typeof(TextBlock));
            header.SetBinding(TextBlock.TextProperty, TemplateBinding(nameof(SecondHeader), null));
            bar.AppendChild(back);
            bar.AppendChild(header);

            var root = new FrameworkElementFactory(typeof(DockPanel));
            root.SetBinding(Panel.BackgroundProperty, TemplateBinding(nameof(Background), null));
            var content = new FrameworkElementFactory(typeof(AdornerDecorator));
            content.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            root.AppendChild(bar);
            root.AppendChild(content);
            Template = new ControlTemplate(typeof(McStyledWindow)) { VisualTree = root };
        }

        /// <summary>The user left the nested mode with the back button.</summary>
        public event Action Back;

        public string SecondHeader
        {
            get { return (string)GetValue(SecondHeaderProperty); }
            set { SetValue(SecondHeaderProperty, value); }
        }

        public bool IsBackButtonVisible
        {
            get { return (bool)GetValue(IsBackButtonVisibleProperty); }
            set { SetValue(IsBackButtonVisibleProperty, value); }
        }

        /// <summary>The window is blurred while a window it owns (a dialog) is in front of it.</summary>
        public bool IsBlackoutEffectEnabled { get; set; }

        protected override void OnDeactivated(EventArgs e)
        {
            base.OnDeactivated(e);
            if (IsBlackoutEffectEnabled && OwnedWindows.Count > 0)
            {
                Effect = new System.Windows.Media.Effects.BlurEffect();
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            Effect = null;
        }

        public void ShowBackButtonWithSecondHeader(string secondHeader)
        {
            SecondHeader = secondHeader;
            IsBackButtonVisible = true;
        }

        /// <summary>The back button's command: leaves the nested mode as the button does.</summary>
        public System.Windows.Input.ICommand BackCommand => new GUISDK.Helpers.RelayCommandWithArgs<object>(o => GoBack());

        public void HideBackButton()
        {
            IsBackButtonVisible = false;
            SecondHeader = null;
        }

        private void GoBack()
        {
            IsBackButtonVisible = false;
            SecondHeader = null;
            Back?.Invoke();
        }

        protected override void OnStateChanged(EventArgs e)
        {
            if (WindowState == WindowState.Minimized && !(bool)GetValue(WindowStyleDependencyObject.MinimizeEnabledProperty))
            {
                WindowState = WindowState.Normal;
            }
            base.OnStateChanged(e);
        }

        private static Binding TemplateBinding(string property, IValueConverter converter)
        {
            return new Binding(property) { RelativeSource = RelativeSource.TemplatedParent, Converter = converter };
        }
    }
}
