using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Gardalor.Config;
using GUISDK;

namespace Configurator.TabPlans
{
    /// <summary>
    /// The channels tree beside a plan: a channel is dragged from it onto the plan (as "chDef" data),
    /// and the camera chosen on the plan is marked in it.
    /// </summary>
    public class CamerasInPlanSelector : UserControl
    {
        private readonly ExtendedTree _tree = new ExtendedTree { MinWidth = 200 };
        private Point _dragStart;

        public CamerasInPlanSelector()
        {
            _tree.PreviewMouseLeftButtonDown += (sender, e) => _dragStart = e.GetPosition(null);
            _tree.PreviewMouseMove += OnTreeMouseMove;
        }

        public void FillChannelsTreeView(SecObject rootSecObject)
        {
            new ChannelsTreeBuilder(false, true).BuildChannelsTree(_tree, rootSecObject);
            Content = _tree;
        }

        /// <summary>Selects the channel's node in the tree.</summary>
        public void UnderlineCameraInTheTree(Guid channelId)
        {
            var node = _tree.GetRoot().GetAllNodes().OfType<ChannelTreeViewModel>()
                .FirstOrDefault(candidate => candidate.TreeItemType == TreeItemType.Channel && candidate.Description.Id == channelId);
            _tree.SetSelectedNode(node, true);
        }

        private void OnTreeMouseMove(object sender, MouseEventArgs e)
        {
            Vector moved = _dragStart - e.GetPosition(null);
            if (e.LeftButton != MouseButtonState.Pressed
                || (Math.Abs(moved.X) <= SystemParameters.MinimumHorizontalDragDistance && Math.Abs(moved.Y) <= SystemParameters.MinimumVerticalDragDistance))
            {
                return;
            }

            var node = _tree.SelectedItem as ChannelTreeViewModel;
            if (node != null && node.TreeItemType == TreeItemType.Channel)
            {
                DragDrop.DoDragDrop(_tree, new DataObject("chDef", node), DragDropEffects.Move);
            }
        }
    }
}
