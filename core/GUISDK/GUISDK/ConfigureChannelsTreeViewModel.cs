using System.Linq;
using Gardalor;

namespace GUISDK
{
    /// <summary>
    /// A node of the channels tree the configurator edits: it can be renamed in place, may be
    /// closed to editing for the current user and shows the channel's checked state.
    /// </summary>
    public class ConfigureChannelsTreeViewModel : ChannelTreeViewModel
    {
        public ConfigureChannelsTreeViewModel(TreeItemType treeItemType, ISecObjectOrChanelDescription description)
            : base(treeItemType, description)
        {
            IsEditable = true;
        }

        public bool IsInEditMode
        {
            get => NotifyPropertyGet(() => IsInEditMode);
            set => NotifyPropertySet(() => IsInEditMode, value);
        }

        public bool IsEditable
        {
            get => NotifyPropertyGet(() => IsEditable);
            set => NotifyPropertySet(() => IsEditable, value);
        }

        /// <summary>Whether the channel sends sound (the RTSP address then carries it).</summary>
        public bool IsSoundOn { get; set; }

        /// <summary>The result of the channel's last check.</summary>
        public ValidationStatus ValidationStatus
        {
            get => NotifyPropertyGet(() => ValidationStatus);
            private set => NotifyPropertySet(() => ValidationStatus, value);
        }

        public void RefreshVisualState(ValidationStatus status)
        {
            ValidationStatus = status;
        }

        /// <summary>The Paste item of the node's menu is enabled only while something is buffered.</summary>
        public void UpdatePasteItemState(bool isBufferEmpty)
        {
            foreach (ContextMenuItem item in ContextMenuItems.Where(item => item.Action == ContextMenuAction.Paste))
            {
                item.IsEnabled = !isBufferEmpty;
            }
        }
    }
}
