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

        public List<IChannelDescription> GetAllChildrenChannelDescriptions()
        {
            return channels.Concat(childObjects.SelectMany(child => child.GetAllChildrenChannelDescriptions())).ToList();
        }

        /// <summary>The sub-folders (childObjects under the name the channels tab uses).</summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<SecObject> ChildObject => childObjects;

        IEnumerable<ISecObjectDescription> ISecObjectDescription.ChildObject => childObjects;

        /// <summary>The folder's own channels (channels under the name the channels tab uses).</summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<SecChannel> Channels => channels;

        IEnumerable<IChannelDescription> ISecObjectDescription.Channels => channels;

        /// <summary>How many channels the folder itself holds (not those of its sub-folders).</summary>
        [Newtonsoft.Json.JsonIgnore]
        public int ChannelsCount => channels.Count;

        /// <summary>How many folders there are under this one, at any depth.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public int TotalChildObjectsCount => childObjects.Count + childObjects.Sum(child => child.TotalChildObjectsCount);

        /// <summary>Moves the channel at the index one place up; false when it is first or the index is out of range.</summary>
        public bool MoveChannelUp(int index)
        {
            return Swap(channels, index, index - 1);
        }

        public bool MoveChannelDown(int index)
        {
            return Swap(channels, index, index + 1);
        }

        /// <summary>Moves the sub-folder at the index one place up; false when it is first or the index is out of range.</summary>
        public bool MoveObjectUp(int index)
        {
            return Swap(childObjects, index, index - 1);
        }

        public bool MoveObjectDown(int index)
        {
            return Swap(childObjects, index, index + 1);
        }

        /// <summary>The folder (this one or one under it) that holds the channel or folder with the id; null when none does.</summary>
        public SecObject FindParentSecObj(Guid id)
        {
            if (channels.Any(channel => channel.Id == id) || childObjects.Any(child => child.Id == id))
            {
                return this;
            }

            return childObjects.Select(child => child.FindParentSecObj(id)).FirstOrDefault(parent => parent != null);
        }

        private static bool Swap<T>(List<T> items, int index, int otherIndex)
        {
            if (index < 0 || otherIndex < 0 || index >= items.Count || otherIndex >= items.Count)
            {
                return false;
            }

            T item = items[index];
            items[index] = items[otherIndex];
            items[otherIndex] = item;
            return true;
        }

        /// <summary>The channels of this folder and of every folder under it.</summary>
        public List<SecChannel> GetAllChannels()
        {
            return channels.Concat(childObjects.SelectMany(child => child.GetAllChannels())).ToList();
        }
    }
}
