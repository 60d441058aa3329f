using System;
using System.Collections.Generic;
using System.Linq;

namespace Gardalor.Config
{
    /// <summary>A folder of the channels tree: its sub-folders and its channels.</summary>
    public class SecObject : ISecObjectDescription
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public List<SecObject> childObjects { get; set; } = new List<SecObject>();

        public List<SecChannel> channels { get; set; } = new List<SecChannel>();

        public IEnumerable<IChannelDescription> GetAllChildrenChannelDescriptions()
        {
            return channels.Concat(childObjects.SelectMany(child => child.GetAllChildrenChannelDescriptions()));
        }

        /// <summary>The channels of this folder and of every folder under it.</summary>
        public List<SecChannel> GetAllChannels()
        {
            return channels.Concat(childObjects.SelectMany(child => child.GetAllChannels())).ToList();
        }
    }
}
