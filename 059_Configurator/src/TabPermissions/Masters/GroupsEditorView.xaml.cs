using System.Windows.Controls;

namespace Configurator.TabPermissions.Masters
{
    /// <summary>The group editor: its stages on the left, the chosen one beside them.</summary>
    public partial class GroupsEditorView : UserControl
    {
        public GroupsEditorView()
        {
            InitializeComponent();
        }

        private void OnStageSelected(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = DataContext as GroupsEditorVm;
            var stage = ((ListBox)sender).SelectedItem as IStage;
            if (viewModel != null && stage != null && stage != viewModel.CurrentStage)
            {
                viewModel.ChangeStageCommand.Execute(stage);
            }
        }
    }
}
