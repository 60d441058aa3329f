using System;
using System.Collections.ObjectModel;
using Gardalor.Config;
using GUISDK.Helpers;

namespace Configurator.TabPermissions.Cameras
{
    /// <summary>The config's channels with the rights of the selected group to each (read from the channels' bindings).</summary>
    internal class ReadOnlyCamerasTreeVm : BaseViewModel
    {
        private readonly CommonConfig _config;

        public ReadOnlyCamerasTreeVm(CommonConfig config)
        {
            _config = config;
        }

        public ObservableCollection<ChannelRightsItemVm> Channels { get; } = new ObservableCollection<ChannelRightsItemVm>();

        public void ReBuildTree(Guid groupId)
        {
            Channels.Clear();
            UserGroup group = _config.GetGroupById(groupId);
            if (group == null)
                return;
            foreach (SecChannel channel in _config.ChannelsConfig.SecChannels)
            {
                var rights = new PermissionsToOneChannelSettings(channel.Id, _config);
                Channels.Add(new ChannelRightsItemVm(channel.Name, rights.IsGrantedRtForGroup(group) == true,
                    rights.IsGrantedArchiveForGroup(group) == true, rights.IsGrantedConfigureForGroup(group) == true));
            }
        }
    }
}
