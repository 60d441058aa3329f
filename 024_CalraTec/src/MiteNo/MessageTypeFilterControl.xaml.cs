/*
 * Hosts the message-type filter tree. When a MessageTypeFilterViewModel becomes the data context,
 * the control wraps the tree root from its XAML in a new MessageTypesTreeBuilder and passes it to
 * the view model, which fills the tree and keeps the builder so it can read selections back later.
 */
namespace MiteNo
{
    using System.Windows;
    using System.Windows.Controls;
 

    /// <summary>
    /// Логика взаимодействия для MessageTypeFilterControl.xaml
    /// </summary>
    public partial class MessageTypeFilterControl : UserControl
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public MessageTypeFilterControl()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var viewModel = dependencyPropertyChangedEventArgs.NewValue as MessageTypeFilterViewModel;
            if (viewModel == null)
            {
                return;
            }

            var treeBuilder = new MessageTypesTreeBuilder(MessageTypesTree.GetRoot());
            viewModel.BuildTree(treeBuilder);
        }
    }
}
