/*
 * Applies permission edits to a whole list of channels at once. It creates a single-channel
 * settings object for each channel id and hands each save to that object. The per-group grant
 * queries return null, leaving the state undetermined for a multi-channel selection. The group
 * list comes from the shared config, sorted by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Configurator.TabPermissions;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    internal class MultiPermissionsToOneChannelSettings : IPermissionsToOneChannelSettings
    {
        private readonly List<Guid> _channels;
        private readonly CommonConfig _config;

        public MultiPermissionsToOneChannelSettings(List<Guid> channels, CommonConfig config)
        {
            _channels = channels;
            _config = config;
        }

        public List<UserGroup> GetSortedUserGroups()
        {
            return _config.UserGroups.OrderBy(g => g.Name).ToList();
        }

        public bool? IsGrantedRtForGroup(UserGroup group)
        {
            // Null means no single value is reported for the group across several channels; the
            // two queries below answer the same way.
            return null;
        }

        public bool? IsGrantedArchiveForGroup(UserGroup group)
        {
            return null;
        }

        public bool? IsGrantedConfigureForGroup(UserGroup group)
        {
            return null;
        }

        public void SaveChanges(List<UserGroupItemVm> groups)
        {
            // Each channel gets a fresh settings object over the same config, so all edits land in
            // _config in list order; an empty list saves nothing.
            foreach (var channel in _channels)
            {
                var settings = new PermissionsToOneChannelSettings(channel, _config);
                settings.SaveChanges(groups);
            }
        }

        public void SaveChanges(UserGroupItemVm item)
        {
            foreach (var channel in _channels)
            {
                var settings = new PermissionsToOneChannelSettings(channel, _config);
                settings.SaveChanges(item);
            }
        }

        public int GetCountOfChannels()
        {
            return _channels.Count;
        }
    }
}
