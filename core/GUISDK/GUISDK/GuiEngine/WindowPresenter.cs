using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace GUISDK.GuiEngine
{
    /// <summary>
    /// Shows a view model in a window: the view named by the view model's [View] attribute, with OK and
    /// Cancel under it that go through the view model's ProcessOkAsync / ProcessCancel.
    /// </summary>
    public class WindowPresenter : IWindowPresenter
    {
        public bool ShowOkCancel(ViewModelWithOkCancelOptions viewModel, WindowPresenterOptions options)
        {
            bool isClosedByOk = false;
            var viewType = viewModel.GetType().GetCustomAttribute<ViewAttribute>(true).ViewType;
            var view = (FrameworkElement)Activator.CreateInstance(viewType);
            view.DataContext = viewModel;

            var content = new DockPanel { Margin = new Thickness(8) };
            var window = new Window
            {
                Title = viewModel.Title,
                Content = content,
                SizeToContent = options.DontUseWpfLayout ? SizeToContent.Manual : SizeToContent.WidthAndHeight,
                ResizeMode = options.IsResizable ? ResizeMode.CanResize : ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = Application.Current?.Windows.OfType<Window>().SingleOrDefault(w => w.IsActive),
            };

            if (options.BottomButtons == WindowBottomButtons.OkCancel || options.BottomButtons == WindowBottomButtons.Ok)
            {
                var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
                var ok = new Button { Content = Localization.Strings.GUISDK.WindowPresenter.Ok, IsDefault = true, MinWidth = 80, Margin = new Thickness(4) };
                var cancel = new Button { Content = Localization.Strings.GUISDK.WindowPresenter.Cancel, IsCancel = true, MinWidth = 80, Margin = new Thickness(4) };
                ok.Click += async (sender, args) =>
                {
                    if (await viewModel.ProcessOkAsync())
                    {
                        isClosedByOk = true;
                        window.Close();
                    }
                    else if (!string.IsNullOrEmpty(viewModel.OkErrorText))
                        MessageBox.Show(window, viewModel.OkErrorText, viewModel.Title);
                };
                cancel.Click += (sender, args) =>
                {
                    if (viewModel.ProcessCancel())
                        window.Close();
                };
                buttons.Children.Add(ok);
                if (options.BottomButtons == WindowBottomButtons.OkCancel)
                    buttons.Children.Add(cancel);
                DockPanel.SetDock(buttons, Dock.Bottom);
                content.Children.Add(buttons);
            }

            if (options.BottomButtons == WindowBottomButtons.CloseOnly || options.BottomButtons == WindowBottomButtons.Cancel)
            {
                var close = new Button { Content = options.BottomButtons == WindowBottomButtons.Cancel ? Localization.Strings.GUISDK.WindowPresenter.Cancel : Localization.Strings.GUISDK.WindowPresenter.Close, IsCancel = true, MinWidth = 80, Margin = new Thickness(4), HorizontalAlignment = HorizontalAlignment.Right };
                close.Click += (sender, args) =>
                {
                    if (viewModel.ProcessCancel())
                        window.Close();
                };
                DockPanel.SetDock(close, Dock.Bottom);
                content.Children.Add(close);
            }

            content.Children.Add(view);
            viewModel.CloseRequested += window.Close;
            if (options.IsModal)
                window.ShowDialog();
            else
                window.Show();
            return isClosedByOk;
        }
    }
}
