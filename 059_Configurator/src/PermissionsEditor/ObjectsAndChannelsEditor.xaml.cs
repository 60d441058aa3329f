using System.Windows.Controls;

namespace Configurator.PermissionsEditor
{
    public partial class ObjectsAndChannelsEditor : UserControl
    {
        /// <summary>
        /// Only loads the XAML. The view has no logic of its own here.
        /// </summary>
        public ObjectsAndChannelsEditor()
        {
            InitializeComponent();
        }       
    }
}
