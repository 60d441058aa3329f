using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Gardalor.GUI
{
    /// <summary>The window of the first start's slides (SlideViewModel): the picture and a button to go on.</summary>
    public class SlideView : Window
    {
        public SlideView()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            var picture = new Image { MaxWidth = 1024, MaxHeight = 768 };
            picture.SetBinding(Image.SourceProperty, new Binding(nameof(SlideViewModel.CurrentSlide)));
            var next = new Button { Content = "→", HorizontalAlignment = HorizontalAlignment.Right };
            next.SetBinding(Button.CommandProperty, new Binding(nameof(SlideViewModel.NextCommand)));
            var panel = new DockPanel();
            DockPanel.SetDock(next, Dock.Bottom);
            panel.Children.Add(next);
            panel.Children.Add(picture);
            Content = panel;
        }
    }
}
