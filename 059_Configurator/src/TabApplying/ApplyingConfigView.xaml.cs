/*
 * Code-behind for the view shown for ApplyingConfigVm; its constructor only loads the XAML layout.
 */
using System.Windows.Controls;

namespace Configurator.TabApplying {
    public partial class ApplyingConfigView : UserControl {
        public ApplyingConfigView() { InitializeComponent(); }
    }
}
