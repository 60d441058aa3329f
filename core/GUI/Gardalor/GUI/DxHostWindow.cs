using System.Windows;

namespace Gardalor.GUI
{
    /// <summary>
    /// The program's top window: it hosts one client content (the rendered video surface and its controls).
    /// </summary>
    public class DxHostWindow : Window
    {
        public void AttachContent(IClientWindowContent content)
        {
            Content = content;
        }
    }
}
