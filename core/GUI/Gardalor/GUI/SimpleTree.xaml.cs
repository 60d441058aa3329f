using System.Windows.Controls;

namespace Gardalor.GUI
{
    /// <summary>Shows a <see cref="SimpleTreeVm"/> (its data context): the items with their check boxes.</summary>
    public partial class SimpleTree : UserControl
    {
        public SimpleTree()
        {
            InitializeComponent();
        }
    }
}
