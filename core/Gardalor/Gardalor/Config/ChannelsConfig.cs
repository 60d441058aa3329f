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

        /// <summary>Every folder of the tree, the root first.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public IEnumerable<SecObject> SecObjects
        {
            get
            {
                var folders = new Queue<SecObject>(new[] { RootSecObject });
                while (folders.Count > 0)
                {
                    SecObject folder = folders.Dequeue();
                    yield return folder;
                    foreach (SecObject child in folder.childObjects)
                    {
                        folders.Enqueue(child);
                    }
                }
            }
        }

        /// <summary>How many folders there are under the root.</summary>
        public int SecObjectsCount
        {
            get
            {
                int count = 0;
                var folders = new Queue<SecObject>(RootSecObject.childObjects);
                while (folders.Count > 0)
                {
                    SecObject folder = folders.Dequeue();
                    count++;
                    foreach (SecObject child in folder.childObjects)
                    {
                        folders.Enqueue(child);
                    }
                }
                return count;
            }
        }

        /// <summary>The folder with the id (the root included), or null.</summary>
        public SecObject GetSecObject(Guid secObjectId)
        {
            var folders = new Queue<SecObject>();
            folders.Enqueue(RootSecObject);
            while (folders.Count > 0)
            {
                SecObject folder = folders.Dequeue();
                if (folder.Id == secObjectId)
                {
                    return folder;
                }
                foreach (SecObject child in folder.childObjects)
                {
                    folders.Enqueue(child);
                }
            }
            return null;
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

        /// <summary>Puts the channel in the folder (null: the root).</summary>
        public void AddChannel(SecObject parent, SecChannel channel)
        {
            (parent ?? RootSecObject).channels.Add(channel);
        }

        /// <summary>Puts the folder under the folder given (null: the root).</summary>
        public void AddSingleSecObject(SecObject parent, SecObject secObject)
        {
            (parent ?? RootSecObject).childObjects.Add(secObject);
        }

        public bool HasSecChannel(Guid channelId)
        {
            return GetChannel(channelId) != null;
        }

        /// <summary>Takes the channel out of the folder that holds it.</summary>
        public void RemoveSecChannel(Guid channelId)
        {
            RootSecObject.FindParentSecObj(channelId)?.channels.RemoveAll(channel => channel.Id == channelId);
        }

        public void RemoveSecChannels(IEnumerable<Guid> channelIds)
        {
            foreach (Guid channelId in channelIds)
            {
                RemoveSecChannel(channelId);
            }
        }

        /// <summary>Takes the folder, with all it holds, out of its parent folder.</summary>
        public void RemoveSecObject(Guid secObjectId)
        {
            RootSecObject.FindParentSecObj(secObjectId)?.childObjects.RemoveAll(folder => folder.Id == secObjectId);
        }

        /// <summary>The folder that holds the folder with the id; throws when there is none (the root has none).</summary>
        public SecObject GetParentSecObject(Guid secObjectId)
        {
            SecObject parent = secObjectId == RootSecObject.Id ? null : RootSecObject.FindParentSecObj(secObjectId);
            if (parent == null)
            {
                throw new GardalorException("No parent folder for " + secObjectId);
            }

            return parent;
        }

        /// <summary>
        /// A tree of copies of the folders and channels given (either may be null), under a new root; the
        /// copies keep their ids, so changes to them leave this tree alone.
        /// </summary>
        public static ChannelsConfig ExtractChannelsConfig(IEnumerable<SecObject> secObjects, IEnumerable<SecChannel> secChannels)
        {
            var channelsConfig = new ChannelsConfig { RootSecObject = new SecObject { Id = Guid.NewGuid() } };
            foreach (SecObject secObject in secObjects ?? Enumerable.Empty<SecObject>())
            {
                channelsConfig.RootSecObject.childObjects.Add(secObject.DeepCopy());
            }

            foreach (SecChannel secChannel in secChannels ?? Enumerable.Empty<SecChannel>())
            {
                channelsConfig.RootSecObject.channels.Add(secChannel.DeepCopy());
            }

            return channelsConfig;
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
