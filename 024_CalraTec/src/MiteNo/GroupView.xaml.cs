using System.Windows.Controls;

namespace MiteNo
{
    /// <summary>
    /// Логика взаимодействия для GroupView.xaml
    /// </summary>
    public partial class GroupView : UserControl
    {
        /// <summary>
        /// Only loads its XAML; holds no logic.
        /// </summary>
        public GroupView()
        {
            InitializeComponent();
        }
    }
}
