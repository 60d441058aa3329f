using System.Windows.Controls;

namespace Configurator.TabCameras
{
    /// <summary>
    /// Interaction logic for BatchCamerasCreator.xaml
    /// </summary>
    public partial class BatchCamerasCreator : UserControl
    {
        /// <summary>
        /// View for BatchCamerasCreatorVm; all input is bound to that view model.
        /// </summary>
        public BatchCamerasCreator()
        {
            InitializeComponent();
        }
    }
}
