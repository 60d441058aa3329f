using System.Collections.Generic;
using System.Linq;
using GUISDK;
using GUISDK.Controls.Trees.ViewModels.TreeViewModels;
using Strings = Localization.Strings.Plugins.Integration.RusGuard.Settings.ChannelSettingsTab;

namespace MiteNo
{
    /// <summary>
    /// Fills the message type filter's tree: the server's message types, each with its subtypes, under
    /// one node of all events, checked as the filter settings say; reads back what is checked.
    /// </summary>
    internal class MessageTypesTreeBuilder
    {
        private readonly TreeViewModel _root;
        private readonly Dictionary<CheckableTreeViewModelWithIcon, int> _typeNodes = new Dictionary<CheckableTreeViewModelWithIcon, int>();
        private readonly Dictionary<CheckableTreeViewModelWithIcon, int> _subTypeNodes = new Dictionary<CheckableTreeViewModelWithIcon, int>();
        private CheckableTreeViewModelWithIcon _allNode;

        public MessageTypesTreeBuilder(TreeViewModel root)
        {
            _root = root;
        }

        /// <summary>Whether the node of all events is checked.</summary>
        public bool AreAllTypesAllowed => _allNode?.IsChecked == true;

        public void BuildTree(IEnumerable<LogMessageTypeSlimInfo> types, IEnumerable<LogMessageSubtypeSlimInfo> subTypes, MsgTypeFilterSettings settings)
        {
            _root.Children.Clear();
            _allNode = new CheckableTreeViewModelWithIcon(Strings.AllEvents, "ConfiguratorFilledFolder19Px");
            _root.Children.Add(_allNode);
            List<LogMessageSubtypeSlimInfo> subTypeList = (subTypes ?? Enumerable.Empty<LogMessageSubtypeSlimInfo>()).ToList();
            foreach (LogMessageTypeSlimInfo type in types ?? Enumerable.Empty<LogMessageTypeSlimInfo>())
            {
                var typeNode = new CheckableTreeViewModelWithIcon(type.Name, "ConfiguratorFilledFolder19Px");
                _allNode.Children.Add(typeNode);
                _typeNodes[typeNode] = (int)type.LogMessageType;
                foreach (LogMessageSubtypeSlimInfo subType in subTypeList.Where(s => s.LogMessageType == type.LogMessageType))
                {
                    var subTypeNode = new CheckableTreeViewModelWithIcon(subType.Name, "Entrance16");
                    typeNode.Children.Add(subTypeNode);
                    _subTypeNodes[subTypeNode] = (int)subType.LogMessageSubtype;
                    subTypeNode.IsChecked = settings.AllowedMsgSubTypes.Contains((int)subType.LogMessageSubtype);
                }

                if (settings.AllowedLogMsgTypes.Contains((int)type.LogMessageType))
                {
                    typeNode.IsChecked = true;
                }
            }

            _allNode.VerifyTreeModel();
            if (settings.AllowAllEvents)
            {
                _allNode.IsChecked = true;
            }
        }

        /// <summary>The types whose node is checked, with all their subtypes.</summary>
        public IEnumerable<int> GetAllowedTypeIdentifiers()
        {
            return _typeNodes.Where(node => node.Key.IsChecked == true).Select(node => node.Value).ToList();
        }

        /// <summary>The subtypes checked under a type that is not checked as a whole.</summary>
        public IEnumerable<int> GetAllowedSubTypeIdentifiers()
        {
            return _subTypeNodes.Where(node => node.Key.IsChecked == true && (node.Key.Parent as CheckableTreeViewModelWithIcon)?.IsChecked != true)
                .Select(node => node.Value).ToList();
        }
    }
}
