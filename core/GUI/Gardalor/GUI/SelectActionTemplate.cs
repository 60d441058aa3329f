using System.Windows;
using System.Windows.Controls;

namespace Gardalor.GUI
{
    /// <summary>A dialog's body: a title over the control that does the dialog's work.</summary>
    public class SelectActionTemplate : UserControl
    {
        private readonly TextBlock _title = new TextBlock { FontWeight = FontWeights.Bold, Margin = new Thickness(0, 0, 0, 8) };
        private readonly ContentControl _templateContent = new ContentControl();

        public SelectActionTemplate()
        {
            var panel = new DockPanel();
            DockPanel.SetDock(_title, Dock.Top);
            panel.Children.Add(_title);
            panel.Children.Add(_templateContent);
            Content = panel;
        }

        public string Title
        {
            get => _title.Text;
            set => _title.Text = value;
        }

        public object TemplateContent
        {
            get => _templateContent.Content;
            set => _templateContent.Content = value;
        }
    }
}
