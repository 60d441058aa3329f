using Gardalor;

namespace GUISDK.Trees
{
    /// <summary>A checkable channel node of the trees the reports fill (ChannelsTreeBuilder), holding the channel's description.</summary>
    public class ChannelsTreeNodeChannel : CheckableChannelTreeViewModel
    {
        public ChannelsTreeNodeChannel(IChannelDescription description)
            : base(TreeItemType.Channel, description)
        {
            Description = description;
        }

        public new IChannelDescription Description { get; }
    }
}
