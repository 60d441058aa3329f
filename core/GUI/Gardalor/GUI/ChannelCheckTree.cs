using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Gardalor.Config;

namespace Gardalor.GUI
{
    /// <summary>
    /// A list of channels with check boxes: the channels a filter lets through, some of them checked.
    /// </summary>
    public class ChannelCheckTree : UserControl
    {
        private readonly StackPanel _panel = new StackPanel();
        private readonly Dictionary<Guid, CheckBox> _boxes = new Dictionary<Guid, CheckBox>();

        public ChannelCheckTree()
        {
            Content = new ScrollViewer { Content = _panel };
        }

        /// <summary>
        /// Shows the channels under the object rootObjectId (the whole tree when it is Guid.Empty) that
        /// isVisible lets through, checking those isChecked marks.
        /// </summary>
        public void Initialize(ChannelsConfig channelsConfig, Func<Guid, bool> isVisible, Func<Guid, bool> isChecked, Guid rootObjectId)
        {
            _panel.Children.Clear();
            _boxes.Clear();
            SecObject root = rootObjectId == Guid.Empty ? channelsConfig.RootSecObject : FindObject(channelsConfig.RootSecObject, rootObjectId);
            if (root == null)
            {
                return;
            }

            foreach (SecChannel channel in root.GetAllChannels().Where(channel => isVisible(channel.Id)))
            {
                var box = new CheckBox { Content = channel.Name, IsChecked = isChecked(channel.Id) };
                _boxes[channel.Id] = box;
                _panel.Children.Add(box);
            }
        }

        public List<Guid> GetCheckedSecChannelGuids()
        {
            return _boxes.Where(pair => pair.Value.IsChecked == true).Select(pair => pair.Key).ToList();
        }

        private static SecObject FindObject(SecObject parent, Guid id)
        {
            if (parent.Id == id)
            {
                return parent;
            }

            return parent.childObjects.Select(child => FindObject(child, id)).FirstOrDefault(found => found != null);
        }
    }
}
