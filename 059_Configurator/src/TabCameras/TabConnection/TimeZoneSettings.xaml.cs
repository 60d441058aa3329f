/*
 * Code-behind for the time zone settings view; it only loads the XAML.
 */
using System.Windows.Controls;

namespace Configurator.TabCameras.TabConnection
{
    public partial class TimeZoneSettings : UserControl
    {
        public TimeZoneSettings()
        {
            InitializeComponent();
        }
    }
}
