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

        public bool? IsGrantedRtForGroup(UserGroup group) => !Bindings().IsRealTimeForbidden(group);

        public bool? IsGrantedArchiveForGroup(UserGroup group) => !Bindings().IsArchiveForbidden(group);

        public bool? IsGrantedConfigureForGroup(UserGroup group) => !Bindings().IsConfigureForbidden(group);

        public void SaveChanges(List<UserGroupItemVm> groups)
        {
            foreach (var item in groups)
            {
                SaveChanges(item);
            }
        }

        /// <summary>A right left undecided (null) stays as it is.</summary>
        public void SaveChanges(UserGroupItemVm item)
        {
            var bindings = Bindings();
            Save(bindings.RealTimeForbiddenGroups, item.Group.Id, item.IsRtGranted);
            Save(bindings.ArchiveForbiddenGroups, item.Group.Id, item.IsArchiveGranted);
            Save(bindings.ConfigureForbiddenGroups, item.Group.Id, item.IsConfigureGranted);
        }

        public int GetCountOfChannels()
        {
            return 1;
        }

        private ChannelBindings Bindings()
        {
            if (!_config.ChannelsBindings.TryGetValue(_channelId, out var bindings))
            {
                bindings = new ChannelBindings();
                _config.ChannelsBindings.Add(_channelId, bindings);
            }

            return bindings;
        }

        private static void Save(List<Guid> forbiddenGroups, Guid groupId, bool? isGranted)
        {
            if (!isGranted.HasValue)
                return;

            forbiddenGroups.Remove(groupId);
            if (!isGranted.Value)
                forbiddenGroups.Add(groupId);
        }
    }
}
