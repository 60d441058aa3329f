/*
 * Code-behind for the streams settings user control; the constructor only loads the XAML-defined
 * layout.
 */
using System.Windows.Controls;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>
    ///     Логика взаимодействия для StreamsSettings.xaml
    /// </summary>
    public partial class StreamsSettings : UserControl
    {
        public StreamsSettings()
        {
            InitializeComponent();
        }
    }
}
