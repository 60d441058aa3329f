using System;
using System.Collections.ObjectModel;
using System.Linq;
using Gardalor.Common;
using Gardalor.Config;

namespace Configurator.TabProfiles.Profiles
{
    /// <summary>
    /// Edits one layout (a map): its name, its grid and the channels in its cells.
    /// </summary>
    internal class GridProfileVm : NamedEditableItemVm
    {
        private readonly ProfilesProvider _profilesProvider;

        public GridProfileVm(SecMap secMap, ProfilesProvider profilesProvider)
            : base(secMap.Name)
        {
            SecMap = secMap;
            _profilesProvider = profilesProvider;

            GridType = new GridTypeVm(secMap.GridType);
            GridType.GridTypeChanged += () => SecMap.GridType = GridType.GridType;

            Channels = new ObservableCollection<IndexToSecChannel>(
                profilesProvider.GetCheckedSecChannelsWithIndexesBySecMapId(secMap).OrderBy(channel => channel.Index));
        }

        public SecMap SecMap { get; }

        public GridTypeVm GridType { get; }

        /// <summary>The channels of the layout with their cells, in cell order.</summary>
        public ObservableCollection<IndexToSecChannel> Channels { get; }

        public void AddChannel(SecChannel secChannel, int index)
        {
            _profilesProvider.AddChannelsToMap(secChannel, SecMap, index);
            ReloadChannels();
        }

        public void RemoveChannel(SecChannel secChannel)
        {
            _profilesProvider.RemoveChannelsFromMap(secChannel, SecMap);
            ReloadChannels();
        }

        /// <summary>
        /// Puts the channel into the target cell. Swap sends the channel that held the target cell
        /// to the moved channel's old cell; MoveTo leaves that other channel where it is.
        /// </summary>
        public void MoveChannel(Guid channelId, int targetIndex, SwapIndicesMode mode)
        {
            var moved = Channels.FirstOrDefault(channel => channel.SecChannel.Id == channelId);
            if (moved == null)
            {
                return;
            }

            var other = Channels.FirstOrDefault(channel => channel.Index == targetIndex && channel.SecChannel.Id != channelId);
            if (mode == SwapIndicesMode.Swap && other != null)
            {
                _profilesProvider.SwapChannel(channelId, targetIndex, other.SecChannel.Id, moved.Index, SecMap);
            }
            else
            {
                _profilesProvider.MoveChannel(channelId, SecMap, targetIndex);
            }
            ReloadChannels();
        }

        protected override void NotifyNameChanged(string newName)
        {
            // SecMap is still null while the base constructor sets the first name.
            if (SecMap != null && !string.IsNullOrEmpty(newName))
            {
                SecMap.Name = newName;
            }
        }

        private void ReloadChannels()
        {
            Channels.Clear();
            foreach (var channel in _profilesProvider.GetCheckedSecChannelsWithIndexesBySecMapId(SecMap).OrderBy(channel => channel.Index))
            {
                Channels.Add(channel);
            }
        }
    }
}
