using System;
using System.Collections.Generic;
using System.Linq;

namespace Gardalor.Config
{
    /// <summary>The channels tree: folders (SecObject) under one root, each holding channels.</summary>
    public class ChannelsConfig
    {
        public SecObject RootSecObject { get; set; } = new SecObject();

        /// <summary>Every channel of the tree, the root's first, then each folder's depth first.</summary>
        public IEnumerable<SecChannel> SecChannels
        {
            get { return EnumerateChannels(RootSecObject); }
        }

        public int SecChannelsCount
        {
            get { return SecChannels.Count(); }
        }

        public SecChannel GetChannel(Guid channelId)
        {
            return SecChannels.FirstOrDefault(channel => channel.Id == channelId);
        }

        /// <summary>
        /// Puts the folders and channels of another tree's root under the given folder; a channel this
        /// tree already holds is not added twice.
        /// </summary>
        public void AddChannelsConfig(SecObject parent, ChannelsConfig channelsConfig, Dictionary<Guid, ChannelBindings> channelsBindings)
        {
            foreach (SecObject folder in channelsConfig.RootSecObject.childObjects)
            {
                RemoveKnownChannels(folder);
                parent.childObjects.Add(folder);
            }
            parent.channels.AddRange(channelsConfig.RootSecObject.channels.Where(channel => GetChannel(channel.Id) == null).ToList());
        }

        private void RemoveKnownChannels(SecObject folder)
        {
            folder.channels.RemoveAll(channel => GetChannel(channel.Id) != null);
            foreach (SecObject child in folder.childObjects)
            {
                RemoveKnownChannels(child);
            }
        }

        private static IEnumerable<SecChannel> EnumerateChannels(SecObject folder)
        {
            foreach (SecChannel channel in folder.channels)
            {
                yield return channel;
            }
            foreach (SecObject child in folder.childObjects)
            {
                foreach (SecChannel channel in EnumerateChannels(child))
                {
                    yield return channel;
                }
            }
        }
    }
}
