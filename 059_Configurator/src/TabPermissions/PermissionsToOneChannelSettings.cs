using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;

namespace Configurator.TabPermissions
{
    /// <summary>The user groups' rights to one channel, kept in the channel's bindings as the groups each right is forbidden to.</summary>
    internal class PermissionsToOneChannelSettings : IPermissionsToOneChannelSettings
    {
        private readonly Guid _channelId;
        private readonly CommonConfig _config;

        public PermissionsToOneChannelSettings(Guid channelId, CommonConfig config)
        {
            _channelId = channelId;
            _config = config;
        }

        public List<UserGroup> GetSortedUserGroups()
        {
            return _config.UserGroups.OrderBy(group => group.Name).ToList();
        }

        public bool? IsGrantedRtForGroup(UserGroup group) => _config.IsGrantedRtForGroup(group, _channelId);

        public bool? IsGrantedArchiveForGroup(UserGroup group) => _config.IsGrantedArchiveForGroup(group, _channelId);

        public bool? IsGrantedConfigureForGroup(UserGroup group) => _config.IsGrantedConfigureForGroup(group, _channelId);

        public void SaveChanges(List<UserGroupItemVm> groups)
        {
            foreach (var item in groups)
            {
                SaveChanges(item);
            }
        }

        /// <summary>
        /// A right left undecided (null) stays as it is. A group that had IsOnePermission loses that flag once
        /// its realtime and archive choices differ.
        /// </summary>
        public void SaveChanges(UserGroupItemVm item)
        {
            UserGroup group = _config.GetGroupById(item.Id);
            if (item.IsRealTimeChecked.HasValue)
            {
                if (item.IsRealTimeChecked.Value)
                    _config.AllowRTchannel(_channelId, group);
                else
                    _config.ForbidRTchannel(_channelId, group);
            }
            if (item.IsArchiveTimeChecked.HasValue)
            {
                if (item.IsArchiveTimeChecked.Value)
                    _config.AllowArchiveChannel(_channelId, group);
                else
                    _config.ForbidArchiveChannel(_channelId, group);
            }
            if (item.IsConfigureChecked.HasValue)
            {
                if (item.IsConfigureChecked.Value)
                    _config.AllowChannelToConfigure(_channelId, group);
                else
                    _config.ForbidChannelToConfigure(_channelId, group);
            }
            if (group.IsOnePermission && (item.IsRealTimeChecked == true) != (item.IsArchiveTimeChecked == true))
                group.IsOnePermission = false;
        }

        public int GetCountOfChannels()
        {
            return 1;
        }
    }
}
