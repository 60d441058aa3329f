using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.Gis;
using Gardalor.GUI.Gis.ContentPermissionsProvider;
using Gardalor.GUI.Gis.Controllers;
using GUISDK.Helpers;

namespace Gardalor.GUI.Gis.ChannelsSelector
{
    /// <summary>
    /// The channels the map may show (those of the allowed list under the root object) and the ones
    /// placed on the plan; placing and removing goes through the overlays controller.
    /// </summary>
    public class ChannelsViewModel : BaseViewModel, IChannelsSelectorController
    {
        private readonly IOverlaysController _overlaysController;
        private readonly IContentPermissionsProvider _contentPermissionsProvider;
        private readonly HashSet<Guid> _channelsOnPlan;

        public ChannelsViewModel(IOverlaysController overlaysController, IContentPermissionsProvider contentPermissionsProvider,
            SecObject rootObject, object channelsTree, ICollection<Guid> iosInPlan, ICollection<Guid> allowedChannels)
        {
            _overlaysController = overlaysController;
            _contentPermissionsProvider = contentPermissionsProvider;
            ChannelsTree = channelsTree;
            Channels = rootObject.GetAllChannels().Where(channel => allowedChannels.Contains(channel.Id)).ToList();
            _channelsOnPlan = new HashSet<Guid>(Channels.Select(channel => channel.Id).Where(iosInPlan.Contains));
        }

        /// <summary>The tree control the channels are shown in.</summary>
        public object ChannelsTree { get; }

        public List<SecChannel> Channels { get; }

        public IReadOnlyCollection<Guid> ChannelsOnPlan => _channelsOnPlan;

        public void PlaceOnPlan(Guid channelId)
        {
            if (!_contentPermissionsProvider.CanEditPlan || Channels.All(channel => channel.Id != channelId) || !_channelsOnPlan.Add(channelId))
            {
                return;
            }
            _overlaysController.AddObject(new BaseObject { Id = channelId });
        }

        public void RemoveFromPlan(Guid channelId)
        {
            if (_contentPermissionsProvider.CanEditPlan && _channelsOnPlan.Remove(channelId))
            {
                _overlaysController.RemoveObject(channelId);
            }
        }
    }
}
